/*
 * Syncs orders from a web service into QuickBooks in a single pass when the form loads. The
 * constructor loads the service credentials from a CSV file into GlobalData. Form1_Load logs in,
 * stores the session fields, opens a QuickBooks session and creates the tax account and the two
 * other-charge items if they are missing. If GlobalData.ticket is set after that, purchase and
 * sales orders modified since the day stored in SynchronizedDate.csv are pushed across. Missing
 * vendors, customers and ship methods are created, and each order is added or updated. The sync
 * file is then rewritten with the current time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QuickBooksApp.Data;
using QuickBooksApp.QuickBookDesk;
using QuickBooksApp.ElteNia;
using QuickBooksApp.meldevex;
using QuickBooksApp.meldevex.model;

namespace RenriRa
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// This runs before Form1_Load, so the credentials are in GlobalData when Load builds the
        /// login URL. The ticket is cleared so that the sync in Load runs only if the session setup
        /// there sets it.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            GlobalData.ticket = null;        
            GlobalData.input = null;
            getATCred();
        }

        private async void Form1_Load(object sender, EventArgs e)
        {   
            MessageBox.Show(GlobalData.url);
            MessageBox.Show(GlobalData.Uname);
            MessageBox.Show(new string('*', GlobalData.Pass.Length));

            RequestFunction.login();

            //Call Login Function
            var url = GlobalData.url + "/userLogin.html?uid=" + Uri.EscapeDataString(GlobalData.Uname) + "&pwd=" + Uri.EscapeDataString(GlobalData.Pass);
            // Escaping keeps a user name or password that contains & or = from breaking the query
            // string.
            var response = await MainFunction.LogIn(url);
            // A refused login gives null, after LogIn has shown its error
            string userInfo = (response ?? "").Replace("+", " ");
            
            //Splite the Result From DaltaVio
            string[] userInfoArr = userInfo.Split(new string[] { "~" }, StringSplitOptions.None);
            // The reply is split on "~" and fields 0, 2 and 4 are used. Fewer than five fields
            // stops here before any QuickBooks call; a null reply becomes "" and gives one field.
            if (userInfoArr.Length < 5)
            {
                return;
            }

            GlobalData.sessionID = userInfoArr[2];
            GlobalData.userID = userInfoArr[0];
            GlobalData.fullname = userInfoArr[4];

            //BeginSession QuickBooks
            RequestFunction.beginSession();

            //Check TaxAccount
            if (RequestFunction.checkTaxAccount() == "500")
            {
                RequestFunction.addTaxAccount();
            }
            // Each check returns a status string. "500" creates the entity, and any other value
            // leaves it as it is.
            if(RequestFunction.checkItem("Item Tax") == "500")
            {
                RequestFunction.addItemOtherCharge("Item Tax", "Tax", "Taxable");
            }
            if (RequestFunction.checkItem("Item Non-Tax") == "500")
            {
                RequestFunction.addItemOtherCharge("Item Non-Tax", "Non", "Non-Taxable");
            }
            // Both order methods read the last sync date before their first await. So the
            // syncTimeToCsv below, which runs once both have yielded, does not move their window;
            // keep that read ahead of any await.
            if (GlobalData.ticket != null)
            {
                checkPOProperty();
                checkSOProperty();
                syncTimeToCsv();
            }
                
     }

        public async void checkPOProperty()
        {
            List<PurchaseOrder> PO = new List<PurchaseOrder>();
            DateTime lastSyncDate = getlastSyncDate();
            DateTime PO_UnixDate = new DateTime();
            DateTime toDate = System.DateTime.Now;
            PO = await MainFunction.getPOList();
            foreach (var item in PO)
            {
                PO_UnixDate = unixToDateConverter(item.modifiedTime);
                // Both sides are whole days, because unixToDateConverter and getlastSyncDate drop
                // the time of day. So orders stamped on the last sync day itself are processed
                // again.
                if (PO_UnixDate >= lastSyncDate && PO_UnixDate <= toDate)
                {
                    string vendor;
                    string totalPO;
                    string checkVendor;
                    string checkSM;
                    List<string>  checkPO = new List<string>();
                    
                    // A failed vendor lookup gives an empty name and a failed total gives "0.00",
                    // so the order is still sent and the loop goes on.
                    try
                    {
                        vendor = await MainFunction.getVendor(item.vendorId);
                    }
                    catch
                    {
                        vendor = "";
                    }

                    try
                    {
                        totalPO = await MainFunction.getPOItemList(item.id);
                    }
                    catch
                    {
                        totalPO = "0.00";
                    }

                    checkVendor = RequestFunction.checkVendor(vendor);
                    if (checkVendor == "500")
                    {
                        string addVendor = RequestFunction.addVendor(vendor);
                        // A "3100" reply causes one retry with " Vendor" appended, so "X" becomes
                        // "X Vendor". The order below then uses that new name.
                        if (addVendor == "3100")
                        {
                            vendor = vendor + " Vendor";
                            RequestFunction.addVendor(vendor);
                        }
                    }
                    checkSM = RequestFunction.checkShipMethod(item.carrier);
                    if (checkSM == "500")
                    {
                        RequestFunction.addShipMethod(item.carrier);
                    }
                    checkPO = RequestFunction.checkPONumber(item.poNum);
                    // Element 0 is the status. "500" adds the order, "0" updates it, passing
                    // elements 1 to 4 through unchanged, and any other value skips it.
                    if (checkPO[0] == "500")
                    {
                            RequestFunction.addPO(vendor, item.poNum, item.carrier, item.carrierMethod, totalPO, totalPO);
                        }
                    else if(checkPO[0] == "0")
                    {
                        RequestFunction.updatePurchaseOrder(vendor, item.poNum, item.carrier, item.carrierMethod, checkPO[1], checkPO[2], checkPO[3], checkPO[4], totalPO, totalPO);
                    }
                }
            }     
            // This call and the one in Form1_Load both overwrite the file, and whichever runs last
            // sets the start of the next window.
            syncTimeToCsv();
        }

        public async void checkSOProperty()
        {
            List<SalesOrder> SO = new List<SalesOrder>();
            DateTime lastSyncDate = getlastSyncDate();
            DateTime SO_UnixDate = new DateTime();
            DateTime toDate = System.DateTime.Now;
            SO = await MainFunction.getSOListAsync();
           
            foreach (var item in SO)
            {
                SO_UnixDate = unixToDateConverter(item.modifiedTime);
                if (SO_UnixDate >= lastSyncDate && SO_UnixDate <= toDate)
                {
                    // An empty carrier method gets a fixed default before it is sent as both
                    // ship-method arguments.
                    if (item.carrierMethod == null || item.carrierMethod == "")
                    {
                        item.carrierMethod = "UPS";
                    }

                    string totalSO;
                    string checkCustomer;
                    string checkSM;
                    List<string> checkSO = new List<string>();
                    try
                    {
                        totalSO = await MainFunction.getSOItemList(item.id);
                    }
                    catch
                    {
                        totalSO = "0.00";
                    }
                    // Only %20 is decoded, so the same name is used for the lookup, the creation
                    // and the order. A "3100" reply below retries with " Customer" appended.
                    item.name = item.name.Replace("%20", " ");
                    checkCustomer = RequestFunction.checkCustomer(item.name);
                    if (checkCustomer == "500")
                    {
                        string addCustomer = RequestFunction.addCustomer(item.name);
                        if (addCustomer == "3100")
                        {
                            item.name = item.name + " Customer";
                            RequestFunction.addCustomer(item.name);
                        }
                    }

                    checkSM = RequestFunction.checkShipMethod(item.carrier);
                    if (checkSM == "500")
                    {
                        RequestFunction.addShipMethod(item.carrier);
                    }
                    checkSO = RequestFunction.checkSONumber(item.soNum);
                    if (checkSO[0] == "500")
                    {
                        RequestFunction.addSO(item.name, item.soNum, item.poNum, item.carrierMethod, item.shipDate, item.carrierMethod, totalSO, totalSO);
                       }
                    else if(checkSO[0] == "0")
                    {
                        RequestFunction.updateSalesOrder(item.name, item.soNum, item.poNum, item.carrierMethod, item.carrierMethod, checkSO[1], checkSO[2], checkSO[3], checkSO[4], totalSO, totalSO);
                    }
                }
            }

        }

        public DateTime unixToDateConverter(string time)
        {
            // The input is milliseconds since the Unix epoch. The cast drops any fraction and
            // .Date drops the time, so "86400000" gives midnight one day after the epoch start.
            // Non-numeric text throws.
            var ut = Convert.ToDouble(time);
            long timestamp = (long)ut;
            
            // First make a System.DateTime equivalent to the UNIX Epoch.
            System.DateTime dateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            dateTime = dateTime.AddMilliseconds(timestamp);
            return dateTime.Date;
        }

        public void syncTimeToCsv()
        {
            DateTime date = System.DateTime.Now;
            // This is written in the current culture's format, which Convert.ToDateTime in
            // getlastSyncDate parses back.
            String columnValues = Convert.ToString(date);
           
            using (var csvFileWriter = new CsvFileWriter("SynchronizedDate.csv")) {
                  var headerColumns = new CsvRow();
                    headerColumns.Add("SynchronizedDate");
                    csvFileWriter.WriteRow(headerColumns);

                    var csvRow = new CsvRow();
                    csvRow.Add(columnValues);
                    csvFileWriter.WriteRow(csvRow);
                }
        }

        public DateTime getlastSyncDate()
        {
            string CSVdate = null;

            using (var csvFileReader = new CsvFileReader("SynchronizedDate.csv"))
            {
                CsvRow row = new CsvRow();
                // The last row is kept, which is the date row in the layout syncTimeToCsv writes.
                // An empty file leaves null, which Convert.ToDateTime turns into
                // DateTime.MinValue, so every order falls inside the window.
                while (csvFileReader.ReadRow(row))
                {
                    CSVdate = row[0];
                }
            }
            DateTime CSVget = Convert.ToDateTime(CSVdate);
            return CSVget.Date;
        }

        public static string getStringFormat(string text, int charLength)
        {
            // Throws if charLength is negative or longer than text.
            String subString = text.Substring(0, charLength);
            return subString;
        }

        public static void getATCred()
        {
            using (CsvFileReader reader = new CsvFileReader("DaltaVioCred.csv"))
            {
                CsvRow row = new CsvRow();
                // The last row wins, with columns for URL, user name and password. Form1_Load
                // reads Pass.Length, so the file needs at least one full row.
                while (reader.ReadRow(row))
                {
                    GlobalData.url = row[0];
                    GlobalData.Uname = row[1];
                    GlobalData.Pass = row[2];
                }
            }
        }
    }
}
