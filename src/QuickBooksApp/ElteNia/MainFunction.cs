/*
 * Pulls records from an HTTP endpoint and turns them into typed lists, then reduces them to vendor
 * names or price totals. Get<T> is the shared path: it posts the stored session id to a relative
 * table query, writes the raw reply to a log file, and maps each "~"-separated line onto a new T
 * by property position. The list helpers build their field lists either by hand or from
 * commaSeparatedString, so the field order in each query has to match the model's property order.
 * GlobalData.url and GlobalData.sessionID must be set before any of these calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using QuickBooksApp.meldevex;
using System.Reflection;
using QuickBooksApp.meldevex.model;
using QuickBooksApp.Data;


namespace QuickBooksApp.ElteNia
{
    public class MainFunction
    {
        //LogIn function: requests the given URI and returns the response body
        public static async Task<string> LogIn(string uri)
        {
            var client = new HttpClient();
            string returnStr = null;
            try
            {
                // A non-success status makes EnsureSuccessStatusCode throw; the catch shows the
                // exception in a message box and the method returns null.
                HttpResponseMessage response = await client.GetAsync(uri);
                response.EnsureSuccessStatusCode();
                if (response.IsSuccessStatusCode)
                {
                    var responseBody = await response.Content.ReadAsStringAsync();
                    returnStr = responseBody;
                }
                else
                {
                    MessageBox.Show("error");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error" + ex);
            }
            return returnStr;
        }

        /// <summary>
        /// table is a path with its query string, resolved against GlobalData.url. model is only
        /// used to read T's property list, and headers is sent as the useHdrs form field.
        /// </summary>
        public static async Task<List<T>> Get<T>(string table, string headers, T model)
        {
            var client = new HttpClient();
            client.BaseAddress = new Uri(GlobalData.url);
            var reqBody = new FormUrlEncodedContent(new[]
                       {
                            new KeyValuePair<string,string>("sessId",GlobalData.sessionID),
                            new KeyValuePair<string,string>("useHdrs",headers),
                });

            //Get the response from request URI
            HttpResponseMessage response = await client.PostAsync(table, reqBody);
            // An error status throws here, so its body is not read as records
            response.EnsureSuccessStatusCode();
            var responseBody = await response.Content.ReadAsStringAsync();
          
            //test log file
            testLogFile(responseBody);
           


            // Every non-empty "\n"-separated line becomes one record, so a trailing newline or an
            // empty reply yields no record of its own.
            var lines = responseBody.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);

            List<T> returnList = new List<T>();
            for (int i = 0; i < lines.Length; i++)
            {
                // Fields are assigned by position: the first "~" field goes to the first property
                // GetProperties returns, and so on. Every property must therefore accept a string,
                // and a line with fewer fields than T has properties throws
                // IndexOutOfRangeException.
                T rowObj = Activator.CreateInstance<T>();
                var components = lines[i].Split(new[] { "~" }, StringSplitOptions.None);
                var v = 0;

                foreach (var item in model.GetType().GetProperties())
                {
                    Type type = model.GetType();
                    PropertyInfo prop = type.GetProperty(item.Name);
                    prop.SetValue(rowObj, components[v]);
                    v++;
                }
                returnList.Add(rowObj);
            }


            return returnList;
        }
        /// <summary>
        /// Creates or overwrites testLog.txt in the current working directory on each call, so only
        /// the latest reply is kept. The header is fixed to purchase-order columns whatever type
        /// was requested.
        /// </summary>
        public static void testLogFile(string log)
        {
            //test log file
            var logString = log.Split(new[] { "\n" }, StringSplitOptions.None);
            StreamWriter outputFile = new StreamWriter("testLog.txt");
            try
            {
                string lineText = null;
                string header = "ID-----PONumber-----ModifiedTime-----VendorId-----Carrier----CarrierMethod";

                outputFile.WriteLine(header);
                outputFile.WriteLine("");
                foreach (var item in logString)
                {

                    // For example, "7~PO12" is written as "7-----PO12".
                    lineText = item.Replace("~", "-----");
                    outputFile.WriteLine(lineText);

                }
            }
            finally
            {
                if (outputFile != null)
                    outputFile.Dispose();
            }
        }

        //function to get string (connnected by ',') from a model T
        public static string commaSeparatedString<T>(T model)
        {
            string returnStr = null;
            foreach (PropertyInfo items in model.GetType().GetProperties())
            {
                var itemStr = items.Name;
                returnStr = returnStr + itemStr + ",";
            }
            return returnStr;
        }
        public static async Task<string> getVendor(string id)
        {
            string vendor;
            Vendor vendorObject = new Vendor();
            List<Vendor> vendorList = new List<Vendor>();

            //Get the String from Quickbooks API

            vendor = null;

            // Each id is wrapped as "id[:" + id + "]" inside the indexes filter, and the fields
            // come from Vendor's own properties so their order matches the mapping in Get.
            vendorList = await Get<Vendor>("list(vendor)?indexes=id[:" + id + "]&fields=" + commaSeparatedString<Vendor>(vendorObject), "", vendorObject);


            // If several records come back, the last one's name wins. With no records the method
            // returns null.
            foreach (var vendorItem in vendorList)
            {
                vendor = vendorItem.name;
                // Encoded spaces in the name are turned back into real spaces, e.g.
                // "Acme%20Supply" becomes "Acme Supply".
                vendor = vendor.Replace("%20", " ");
            }

            return vendor;

        }
        //get the total price of the PO line items that have no tax flag
        public static async Task<string> getPOItemList(string poId)
        {
            double otherAmt;
            double taxedAmt;
            double notTaxedAmt;
            string poItemStr = null;

            List<PurchaseItem> itemList = new List<PurchaseItem>();
            PurchaseItem lineItem = new PurchaseItem();

            // Only itemPrice and isTaxed are requested, so PurchaseItem's first two properties
            // receive them in that order.
            itemList = await Get<PurchaseItem>("list(poDetail)?indexes=poId[:" + poId + "]&fields=itemPrice,isTaxed", "", lineItem);
            otherAmt = 0.00;
            taxedAmt = 0.00;
            notTaxedAmt = 0.00;

            var tAmtString = "0.00";
            foreach (var item in itemList)
            {
                if (item.isTaxed == "true" || item.isTaxed == "Yes")
                    taxedAmt = taxedAmt + Convert.ToDouble(item.itemPrice);
                else if (item.isTaxed == "false" || item.isTaxed == "No")
                    notTaxedAmt = notTaxedAmt + Convert.ToDouble(item.itemPrice);
                else if (item.isTaxed == "")
                    otherAmt = otherAmt + Convert.ToDouble(item.itemPrice);
            }
            // The "0.00" format gives two decimals, e.g. 12.5 + 3 gives "15.50".
            poItemStr = otherAmt.ToString(tAmtString);
            return poItemStr;
        }

        //Get the list of SalesOrder
        public static async Task<List<SalesOrder>> getSOListAsync()
        {
            SalesOrder soObj = new SalesOrder();
            List<SalesOrder> SOList = new List<SalesOrder>();
            // Building the fields from SalesOrder's own properties keeps the reply columns in
            // property order.
            SOList = await Get<SalesOrder>("list(so)?fields=" + commaSeparatedString<SalesOrder>(soObj), "", soObj);
            return SOList;
        }

        //get the list of PurchaseOrder
        public static async Task<List<PurchaseOrder>> getPOList()
        {
            PurchaseOrder poObj = new PurchaseOrder();
            List<PurchaseOrder> POList = new List<PurchaseOrder>();
            // This field list is written by hand, so its order has to stay in step with
            // PurchaseOrder's property order, which is how Get assigns values.
            POList = await Get<PurchaseOrder>("list(po)?fields=id,poNum,modifiedTime,vendorId,carrier,carrierMethod", "", poObj);
            return POList;
        }

        //get the total price of the SO line items that have no tax flag
        public static async Task<string> getSOItemList(string soId)
        {
            double otherAmt;
            double taxedAmt;
            double notTaxedAmt;
            string soItemStr = null;

            List<SalesItem> itemList = new List<SalesItem>();
            SalesItem lineItem = new SalesItem();

            // Same totalling as getPOItemList, applied to the sales-order detail lines filtered by
            // soId.
            itemList = await Get<SalesItem>("list(soDetail)?indexes=soId[:" + soId + "]&fields=itemPrice,isTaxed", "", lineItem);
            otherAmt = 0.00;
            taxedAmt = 0.00;
            notTaxedAmt = 0.00;

            var tAmtString = "0.00";
            foreach (var item in itemList)
            {
                if (item.isTaxed == "true" || item.isTaxed == "Yes")
                    taxedAmt = taxedAmt + Convert.ToDouble(item.itemPrice);
                else if (item.isTaxed == "false" || item.isTaxed == "No")
                    notTaxedAmt = notTaxedAmt + Convert.ToDouble(item.itemPrice);
                else if (item.isTaxed == "")
                    otherAmt = otherAmt + Convert.ToDouble(item.itemPrice);
            }
            // Returns the blank-flag total as text, e.g. prices 4 and 6 with isTaxed "" give
            // "10.00".
            soItemStr = otherAmt.ToString(tAmtString);
            return soItemStr;
        }
    }
}
