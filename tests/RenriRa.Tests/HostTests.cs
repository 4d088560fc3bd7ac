/*
 * Drives RequestFunction's host calls against the request processor stub, each test in a fresh
 * Workspace whose company file starts empty, and checks the status codes and the records saved to
 * QBCompany.xml. Status "0" means success, "500" a query that matched nothing and "3100" a name
 * already in use, as the stub sets them. Order tests go add, check, update: the check list carries
 * the TxnID, EditSequence and TxnLineIDs that the update must send back to pass the stub's Mod
 * checks. The assembly runs tests one at a time because GlobalData is static and shared.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using QuickBooksApp.Data;
using QuickBooksApp.ElteNia;
using QuickBooksApp.QuickBookDesk;
using Xunit;

namespace RenriRa.Tests
{
    /// <summary>
    /// The host's side, through RequestFunction against the request processor stand-in.
    /// </summary>
    public class HostTests
    {
        [Fact]
        public void StartReadsTheShippedCredentials()
        {
            using (new Workspace())
            using (new Form1())
            {
                // These match the DaltaVioCred.csv that Workspace copies from the output folder.
                // DaltaVio rewrites only the working folder's copy, so no other test changes them.
                Assert.Equal("http://127.0.0.1:8089", GlobalData.url);
                Assert.Equal("admin", GlobalData.Uname);
                Assert.Equal("secret", GlobalData.Pass);
            }
        }

        [Fact]
        public void HostSetUpAddsTaxAccountAndItemsWhenMissing()
        {
            using (var ws = new Workspace())
            {
                ws.BeginHostSession();
                // The fresh company file has no account, so the query's warning 500 comes back
                // until the add.
                Assert.Equal("500", RequestFunction.checkTaxAccount());
                RequestFunction.addTaxAccount();
                Assert.Equal("0", RequestFunction.checkTaxAccount());

                Assert.Equal("500", RequestFunction.checkItem("Item Tax"));
                RequestFunction.addItemOtherCharge("Item Tax", "Tax", "Taxable");
                Assert.Equal("0", RequestFunction.checkItem("Item Tax"));
                // Only Item Tax was added, so the query for the other name still matches nothing.
                Assert.Equal("500", RequestFunction.checkItem("Item Non-Tax"));
            }
        }

        [Fact]
        public void VendorCustomerAndShipMethodAreCheckedAndAdded()
        {
            using (var ws = new Workspace())
            {
                ws.BeginHostSession();
                Assert.Equal("500", RequestFunction.checkVendor("Acme Supply"));
                Assert.Equal("0", RequestFunction.addVendor("Acme Supply"));
                Assert.Equal("0", RequestFunction.checkVendor("Acme Supply"));
                // The repeat meets the stub's duplicate-name check and stores nothing.
                Assert.Equal("3100", RequestFunction.addVendor("Acme Supply"));

                Assert.Equal("500", RequestFunction.checkCustomer("Acme Supply"));
                // Vendors and customers share one name list in the stub, so the vendor's name is
                // refused as a customer, even though checkCustomer, which queries customers only,
                // found none.
                Assert.Equal("3100", RequestFunction.addCustomer("Acme Supply"));
                Assert.Equal("0", RequestFunction.addCustomer("Mabolo Foods"));
                Assert.Equal("0", RequestFunction.checkCustomer("Mabolo Foods"));

                Assert.Equal("500", RequestFunction.checkShipMethod("UPS"));
                RequestFunction.addShipMethod("UPS");
                Assert.Equal("0", RequestFunction.checkShipMethod("UPS"));
            }
        }

        [Fact]
        public void PurchaseOrderIsAddedThenUpdatedFromItsCheckList()
        {
            using (var ws = new Workspace())
            {
                ws.BeginHostSession();
                Assert.Equal(new[] { "500" }, RequestFunction.checkPONumber("PO-1001"));
                // poNum is cut to 11 characters, carrierMethod decoded and cut to 13
                RequestFunction.addPO("Acme Supply", "PO-1001-EXTRA", "UPS", "2nd%20Day%20Air%20Saver", "14.50", "14.50");

                var check = RequestFunction.checkPONumber("PO-1001-EXT");
                var stored = ws.Order("PurchaseOrder", "PO-1001-EXT");
                // Decoded, the method is "2nd Day Air Saver", 17 characters; its first 13 are
                // kept.
                Assert.Equal("2nd Day Air S", (string)stored.Element("FOB"));
                var lines = stored.Elements("PurchaseOrderLineRet").ToList();
                // The check list is the status, the TxnID and EditSequence, then each line's
                // TxnLineID in stored order.
                Assert.Equal(new[] { "0", (string)stored.Element("TxnID"), (string)stored.Element("EditSequence"),
                    (string)lines[0].Element("TxnLineID"), (string)lines[1].Element("TxnLineID") }, check);

                // Without the current EditSequence the stub answers 3200, and without a known
                // TxnLineID it answers 3120, leaving the order as it was.
                RequestFunction.updatePurchaseOrder("Acme Supply", "PO-1001-EXT", "FedEx", "Ground", check[1], check[2], check[3], check[4], "20.00", "9.25");

                stored = ws.Order("PurchaseOrder", "PO-1001-EXT");
                Assert.Equal(check[1], (string)stored.Element("TxnID"));
                Assert.Equal("FedEx", (string)stored.Element("ShipMethodRef").Element("FullName"));
                Assert.Equal(new[] { "20.00", "9.25" }, stored.Elements("PurchaseOrderLineRet").Select(l => (string)l.Element("Amount")));
                // Each Mod draws a new EditSequence from the stub's counter, so the value read
                // before the update is stale.
                Assert.NotEqual(check[2], RequestFunction.checkPONumber("PO-1001-EXT")[2]);
            }
        }

        [Fact]
        public void SalesOrderIsAddedThenUpdatedFromItsCheckList()
        {
            using (var ws = new Workspace())
            {
                ws.BeginHostSession();
                Assert.Equal(new[] { "500" }, RequestFunction.checkSONumber("SO-2001"));
                RequestFunction.addSO("Mabolo Foods", "SO-2001", "CPO-77", "Ground", "2017-06-18", "Ground", "30.00", "30.00");

                var check = RequestFunction.checkSONumber("SO-2001");
                Assert.Equal("0", check[0]);
                Assert.Equal(5, check.Count);

                RequestFunction.updateSalesOrder("Mabolo Foods", "SO-2001", "CPO-79", "UPS", "Ground", check[1], check[2], check[3], check[4], "31.00", "2.00");

                var stored = ws.Order("SalesOrder", "SO-2001");
                Assert.Equal(check[1], (string)stored.Element("TxnID"));
                Assert.Equal("CPO-79", (string)stored.Element("PONumber"));
                // Mod replaces each line in place under its own TxnLineID, so the IDs keep their
                // order.
                Assert.Equal(new[] { check[3], check[4] }, stored.Elements("SalesOrderLineRet").Select(l => (string)l.Element("TxnLineID")));
                Assert.Equal(new[] { "31.00", "2.00" }, stored.Elements("SalesOrderLineRet").Select(l => (string)l.Element("Amount")));
            }
        }

        [Fact]
        public void SyncDateIsWrittenAndReadBack()
        {
            using (new Workspace())
            using (var form = new Form1())
            {
                // The shipped SynchronizedDate.csv gives 1 January 2000; after syncTimeToCsv the
                // date read back is today's.
                Assert.Equal(new DateTime(2000, 1, 1), form.getlastSyncDate());
                form.syncTimeToCsv();
                Assert.Equal(DateTime.Today, form.getlastSyncDate());
            }
        }

        [Fact]
        public void ListQueriesAreReadWithGetStatusCode()
        {
            using (var ws = new Workspace())
            {
                ws.BeginHostSession();
                Assert.Equal("500", DataList.getStatusCode(RequestFunction.getVendorList(), "VendorQueryRs"));
                RequestFunction.addVendor("Acme Supply");
                RequestFunction.addItemOtherCharge("Item Tax", "Tax", "Taxable");
                Assert.Equal("0", DataList.getStatusCode(RequestFunction.getVendorList(), "VendorQueryRs"));
                // An Item query takes every element whose name starts with Item, so the
                // other-charge item counts. The vendor added does not make the customer list
                // non-empty.
                Assert.Equal("0", DataList.getStatusCode(RequestFunction.getItemList(), "ItemQueryRs"));
                Assert.Equal("500", DataList.getStatusCode(RequestFunction.getCustomerList(), "CustomerQueryRs"));
                Assert.Equal("500", DataList.getStatusCode(RequestFunction.getClassList(), "ClassQueryRs"));
                Assert.Equal("500", DataList.getStatusCode(RequestFunction.getShipMethodList(), "ShipMethodQueryRs"));
                Assert.Equal("500", RequestFunction.checkRep("SBH"));
            }
        }

        [Fact]
        public void FixedSampleRequestsRunAndEndSessionClosesTheHost()
        {
            using (var ws = new Workspace())
            {
                ws.BeginHostSession();
                var requests = new RequestFunction();
                requests.addSalesOrder();
                requests.addPurchaseOrderFull();
                requests.updatePurchaseOrderFull();
                requests.updateSaleOrderFull();
                // Order uses Single, so exactly one order of each number must exist: the updates
                // modified the added orders rather than adding others.
                Assert.Equal("Full Purchase Order", (string)ws.Order("PurchaseOrder", "12345").Element("Memo"));
                Assert.Equal("Proof of Concept", (string)ws.Order("SalesOrder", "23112628110").Element("Memo"));

                RequestFunction.endSession();
                // After the session ends, the stub's CheckTicket rejects the next request with a
                // COMException.
                Assert.Throws<COMException>(() => RequestFunction.checkRep("SBH"));
            }
        }
    }
}
