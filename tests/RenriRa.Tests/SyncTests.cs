using System;
using System.Linq;
using System.Net.Http;
using QuickBooksApp.Data;
using QuickBooksApp.ElteNia;
using QuickBooksApp.QuickBookDesk;
using Xunit;

namespace RenriRa.Tests
{
    /// <summary>
    /// The web service's side: DaltaVio's replacement read through MainFunction, and
    /// Form1's syncs writing its orders into the request processor stand-in.
    /// </summary>
    public class SyncTests
    {
        [Fact]
        public void LoadLogsInSetsUpTheHostAndSyncsOrStopsAtARefusedLogin()
        {
            using (var ws = new Workspace())
            using (var web = new DaltaVio(ws))
            {
                // The password is shown hidden
                Assert.Equal(new[] { web.Url, "admin", "******" }, MessageBoxes.LoadForm());
                Assert.Equal(new[] { "7", "Ana Reyes" }, new[] { GlobalData.userID, GlobalData.fullname });
                Assert.NotEmpty(GlobalData.sessionID);
                var company = ws.Company();
                Assert.Equal("Tax Account", (string)company.Element("AccountRet").Element("Name"));
                Assert.Equal(new[] { "Item Tax", "Item Non-Tax" }, company.Elements("ItemOtherChargeRet").Select(i => (string)i.Element("Name")));
                Assert.Equal(new[] { 3, 3 }, new[] { company.Elements("PurchaseOrderRet").Count(), company.Elements("SalesOrderRet").Count() });

                // A refused login shows its error and goes no further
                using (var writer = new CsvFileWriter("DaltaVioCred.csv"))
                    writer.WriteRow(new CsvRow { web.Url, "admin", "wrong" });
                var shown = MessageBoxes.LoadForm();
                Assert.Equal(4, shown.Count);
                Assert.StartsWith("Error", shown[3]);
                Assert.Null(GlobalData.ticket);
            }
        }

        [Fact]
        public void GetMapsFieldsByPositionAndReadsNoRecordFromAnEmptyOrRefusedReply()
        {
            using (var ws = new Workspace())
            using (var web = new DaltaVio(ws))
            using (new Form1())
            {
                web.SignIn();
                var orders = MainFunction.getSOListAsync().Result;
                Assert.Equal(new[] { "SO-2001", "SO-2002", "SO-2003" }, orders.Select(o => o.soNum));
                var order = orders[1];
                Assert.Equal(new[] { "202", "CPO-78", "31", "Mabolo%20Foods", "FedEx", "", "1700100000000", "2023-11-22" },
                    new[] { order.id, order.poNum, order.customerId, order.name, order.carrier, order.carrierMethod, order.modifiedTime, order.shipDate });

                // No rows give no record, and an error status gives none either
                Assert.Equal("0.00", MainFunction.getPOItemList("999").Result);
                GlobalData.sessionID = "expired";
                Assert.IsType<HttpRequestException>(Assert.Throws<AggregateException>(() => MainFunction.getVendor("1").Result).InnerException);
            }
        }

        [Fact]
        public void PurchaseOrderSyncWritesEveryOrderThenModifiesAChangedOne()
        {
            using (var ws = new Workspace())
            using (var web = new DaltaVio(ws))
            using (var form = new Form1())
            {
                // A number longer than 11 characters is stored cut, and found again in that form
                web.SetField("po", "id", "102", "poNum", "PO-2026-000123");
                web.SignIn();
                MessageLoop.Run(form.checkPOProperty);

                var company = ws.Company();
                Assert.Equal(new[] { "Acme Supply", "Cebu Traders" }, company.Elements("VendorRet").Select(v => (string)v.Element("Name")));
                Assert.Equal(new[] { "UPS", "FedEx", "DHL" }, company.Elements("ShipMethodRet").Select(v => (string)v.Element("Name")));
                // Only lines with an empty isTaxed flag count toward the total
                var first = ws.Order("PurchaseOrder", "PO-1001");
                Assert.Equal("Acme Supply", (string)first.Element("VendorRef").Element("FullName"));
                Assert.Equal(new[] { "14.50", "14.50" }, first.Elements("PurchaseOrderLineRet").Select(l => (string)l.Element("Amount")));
                Assert.Equal("5.50", (string)ws.Order("PurchaseOrder", "PO-1003").Element("PurchaseOrderLineRet").Element("Amount"));
                Assert.Equal(DateTime.Today, form.getlastSyncDate());

                // The next run takes only what changed since the last sync date, and modifies it
                string untouched = (string)first.Element("EditSequence");
                SyncChangedOrderAgain(ws, web, form.checkPOProperty, "po", "102", "PurchaseOrder", "PO-2026-000");
                Assert.Equal(untouched, (string)ws.Order("PurchaseOrder", "PO-1001").Element("EditSequence"));
            }
        }

        [Fact]
        public void SalesOrderSyncWritesEveryOrderWithItsCustomerThenModifiesAChangedOne()
        {
            using (var ws = new Workspace())
            using (var web = new DaltaVio(ws))
            using (var form = new Form1())
            {
                web.SetField("so", "id", "203", "soNum", "SO-2026-000456");
                web.SignIn();
                MessageLoop.Run(form.checkSOProperty);

                var company = ws.Company();
                Assert.Equal(new[] { "Mabolo Foods", "Liloan Hardware" }, company.Elements("CustomerRet").Select(c => (string)c.Element("Name")));
                Assert.Equal(3, company.Elements("SalesOrderRet").Count());
                var second = ws.Order("SalesOrder", "SO-2002");
                Assert.Equal("Mabolo Foods", (string)second.Element("CustomerRef").Element("FullName"));
                // An empty carrierMethod becomes UPS
                Assert.Equal("UPS", (string)second.Element("FOB"));
                Assert.Equal(new[] { "9.75", "9.75" }, second.Elements("SalesOrderLineRet").Select(l => (string)l.Element("Amount")));
                Assert.Equal("2023-11-22", (string)second.Element("ShipDate"));

                // Changed since the last sync, the order with the long number is modified in place
                SyncChangedOrderAgain(ws, web, form.checkSOProperty, "so", "203", "SalesOrder", "SO-2026-000");
            }
        }

        // Marks an order of table (po or so) changed now with every line price at 9, runs the sync
        // again, and checks that the order was modified in place: still three orders, the same
        // TxnID, and the new amount
        private static void SyncChangedOrderAgain(Workspace ws, DaltaVio web, Action sync, string table, string id, string kind, string refNumber)
        {
            web.SetField(table, "id", id, "modifiedTime", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString());
            web.SetField(table + "Detail", table + "Id", id, "itemPrice", "9");
            string txnId = (string)ws.Order(kind, refNumber).Element("TxnID");
            MessageLoop.Run(sync);

            Assert.Equal(3, ws.Company().Elements(kind + "Ret").Count());
            var changed = ws.Order(kind, refNumber);
            Assert.Equal(txnId, (string)changed.Element("TxnID"));
            Assert.Equal("9.00", (string)changed.Element(kind + "LineRet").Element("Amount"));
        }

        [Fact]
        public void NameHeldByTheOtherListAddsAndUsesNameCustomerOrNameVendor()
        {
            using (var ws = new Workspace())
            using (var web = new DaltaVio(ws))
            using (var form = new Form1())
            {
                web.SignIn();
                RequestFunction.addVendor("Mabolo Foods");
                RequestFunction.addCustomer("Acme Supply");
                MessageLoop.Run(form.checkSOProperty);
                MessageLoop.Run(form.checkPOProperty);

                var company = ws.Company();
                Assert.Equal(new[] { "Acme Supply", "Mabolo Foods Customer", "Liloan Hardware" }, company.Elements("CustomerRet").Select(c => (string)c.Element("Name")));
                Assert.Equal(new[] { "Mabolo Foods", "Acme Supply Vendor", "Cebu Traders" }, company.Elements("VendorRet").Select(v => (string)v.Element("Name")));
                // The second order of each name finds the added record already there, and still refers to it
                Assert.Equal(new[] { "Mabolo Foods Customer", "Mabolo Foods Customer" },
                    new[] { "SO-2001", "SO-2002" }.Select(n => (string)ws.Order("SalesOrder", n).Element("CustomerRef").Element("FullName")));
                Assert.Equal(new[] { "Acme Supply Vendor", "Acme Supply Vendor" },
                    new[] { "PO-1001", "PO-1002" }.Select(n => (string)ws.Order("PurchaseOrder", n).Element("VendorRef").Element("FullName")));
            }
        }
    }
}
