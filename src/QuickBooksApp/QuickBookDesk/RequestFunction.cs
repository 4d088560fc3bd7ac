/*
 * Builds qbXML request documents in memory, sends each through one shared RequestProcessor2
 * connection, and for some requests reads a status code or transaction IDs back out of the
 * response. Calls must run in the order login, beginSession, any number of request methods, then
 * endSession: login creates the processor held in the static field, beginSession stores the
 * session ticket in GlobalData.ticket, and every request passes that ticket with its XML to
 * ProcessRequest. Each request method first clears GlobalData.input and then fills it with the
 * serialized request, so after a call it holds the last XML built. The check methods look up a
 * name or reference number and return a statusCode (or, for order numbers, a list with status,
 * TxnID, EditSequence and line IDs) that feeds the add and update methods. Most methods also save
 * their request to an XML file in the working directory, replacing the previous file of that name.
 */
using Interop.QBXMLRP2;
using QuickBooksApp.Data;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;


namespace QuickBooksApp.QuickBookDesk
{
    /// <summary>
    /// Four members (addSalesOrder, addPurchaseOrderFull, updatePurchaseOrderFull,
    /// updateSaleOrderFull) are instance methods and the rest are static, but all of them use the
    /// static processor and GlobalData, so every instance shares one connection, one session ticket
    /// and one last-request string.
    /// </summary>
    public class RequestFunction
    {
        /// <summary>
        /// Shared by every method; it stays null until login runs, so calling beginSession or any
        /// request first throws NullReferenceException here. Each login call replaces it with a new
        /// processor.
        /// </summary>
        private static RequestProcessor2 rp = null;

        /// <summary>
        /// First step of the required order: it creates the processor and opens a connection under
        /// the name given as the second argument, with an empty first argument. It starts no
        /// session, so beginSession must follow before any request can be sent.
        /// </summary>
        public static void login()
        {
            rp = new RequestProcessor2();
            rp.OpenConnection("", "ActionTrak Connector");
        }

        /// <summary>
        /// Needs login to have run. The empty file name and qbFileOpenDoNotCare leave the company
        /// file and its open mode to the application already running; the returned ticket is stored
        /// globally because every later ProcessRequest call and endSession pass it.
        /// </summary>
        public static void beginSession()
        {
            // Reset first so that if BeginSession throws, GlobalData.ticket is null instead of
            // still holding the ticket of a session that may already be over.
            GlobalData.ticket = null;
            GlobalData.ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
        }

        /// <summary>
        /// Closes both the session and the connection, so a fresh login and beginSession are needed
        /// before any further request. GlobalData.ticket keeps the ended ticket afterwards.
        /// </summary>
        public static void endSession()
        {
            //Close the application          
            rp.EndSession(GlobalData.ticket);
            // EndSession runs first because it uses the connection that CloseConnection shuts.
            rp.CloseConnection();
        }

        /// <summary>
        /// Sends a VendorQueryRq with no filter, which asks for every vendor, and returns the raw
        /// response XML unparsed; the caller has to read the vendor records itself. The other four
        /// list methods below repeat these steps with only the query element and file name changed.
        /// </summary>
        public static string getVendorList()
        {
            // Cleared before building so that, if anything below throws, GlobalData.input does not
            // still show the previous call's request as if it were this one.
            GlobalData.input = null;
            //Build QBXML Request
            XmlDocument doc = new XmlDocument();

            // The declaration and the qbxml processing instruction must come before the root
            // element; the instruction's version, 7.0 here, names the qbXML spec the request is
            // checked against, so elements only defined in later versions would be rejected under
            // it.
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"7.0\""));
            // Every request in this class has the same frame: the QBXML root, one QBXMLMsgsRq
            // child and a single request element inside it.
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));
            // Build QBXML Request
            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            // stopOnError tells the processor to skip any later requests in this message set once
            // one fails; each document here holds only one request.
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");
            // Build Request Message
            XmlElement queryRq = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("VendorQueryRq"));
            // The processor echoes requestID on the matching response element, but no method in
            // this class reads it back.
            queryRq.SetAttribute("requestID", "2");
            // Written to the process's working directory and replaced on every call; Save runs
            // before sending, so the file shows the request even if ProcessRequest then throws.
            doc.Save("VendorQuery.xml");

            // OuterXml includes the declaration and processing instruction as well as the root
            // element, and ProcessRequest pairs this string with the ticket from beginSession.
            GlobalData.input = doc.OuterXml;
            //Process Request
            string response = rp.ProcessRequest(GlobalData.ticket, GlobalData.input);

            // Returned as received, so a query error shows up only inside the returned XML, as a
            // statusCode on the VendorQueryRs element.
            return response;
        }

        /// <summary>
        /// Same steps as getVendorList with CustomerQueryRq; with no filter the response lists all
        /// customers, and the unparsed response string is returned.
        /// </summary>
        public static string getCustomerList()
        {
            GlobalData.input = null;
            //Build QBXML Request
            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"7.0\""));
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));
            // Build QBXML Request
            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");
            // Build Request Message
            XmlElement queryRq = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("CustomerQueryRq"));
            queryRq.SetAttribute("requestID", "2");
            // CustomerQuery.xml is replaced on each call; the send does not read the file, which
            // only records the last request.
            doc.Save("CustomerQuery.xml");

            GlobalData.input = doc.OuterXml;
            //Process Request
            string response = rp.ProcessRequest(GlobalData.ticket, GlobalData.input);

            return response;
        }

        /// <summary>
        /// Unfiltered ClassQueryRq; the raw response lists the classes that requests refer to by
        /// name through ClassRef/FullName.
        /// </summary>
        public static string getClassList()
        {
            GlobalData.input = null;
            //Build QBXML Request
            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"7.0\""));
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));
            // Build QBXML Request
            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");
            // Build Request Message
            XmlElement queryRq = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("ClassQueryRq"));
            queryRq.SetAttribute("requestID", "2");
            doc.Save("ClassQuery.xml");

            // The request string is built the same way as in the other list methods and sent with
            // the current session ticket.
            GlobalData.input = doc.OuterXml;
            //Process Request
            string response = rp.ProcessRequest(GlobalData.ticket, GlobalData.input);

            return response;
        }

        /// <summary>
        /// Unfiltered ShipMethodQueryRq returning raw XML; the ship method names in it are the
        /// values that addSO, addPO and the update methods can use for their carrier argument,
        /// since ShipMethodRef is matched by FullName.
        /// </summary>
        public static string getShipMethodList()
        {
            GlobalData.input = null;
            //Build QBXML Request
            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"7.0\""));
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));
            // Build QBXML Request
            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");
            // Build Request Message
            XmlElement queryRq = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("ShipMethodQueryRq"));
            queryRq.SetAttribute("requestID", "2");
            doc.Save("ShipMethodQuery.xml");

            GlobalData.input = doc.OuterXml;
            //Process Request
            string response = rp.ProcessRequest(GlobalData.ticket, GlobalData.input);

            return response;
        }

        /// <summary>
        /// ItemQueryRq covers items of every type, so the raw response mixes several item record
        /// kinds; checkItem, by contrast, queries other-charge items only.
        /// </summary>
        public static string getItemList()
        {
            GlobalData.input = null;
            //Build QBXML Request
            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"7.0\""));
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));
            // Build QBXML Request
            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");
            // Build Request Message
            XmlElement queryRq = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("ItemQueryRq"));
            queryRq.SetAttribute("requestID", "2");
            doc.Save("ItemQuery.xml");

            GlobalData.input = doc.OuterXml;
            //Process Request
            string response = rp.ProcessRequest(GlobalData.ticket, GlobalData.input);

            // The caller receives the full response text and has to parse it; nothing here checks
            // the status.
            return response;
        }

        /// <summary>
        /// Adds a vendor with only its Name set and returns the statusCode string from VendorAddRs,
        /// or null when the response has no such element. An exception from ProcessRequest or from
        /// parsing the response reaches the caller, since nothing here catches it.
        /// </summary>
        public static string addVendor(string vName)
        {
            GlobalData.input = null;
            //BUILD DOCUMENT
            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"7.0\""));
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));

            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

            XmlElement vendorAdd = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("VendorAddRq"));
            vendorAdd.SetAttribute("requestID", "1");

            XmlElement vendorAdd1 = (XmlElement)vendorAdd.AppendChild(doc.CreateElement("VendorAdd"));
            // The name is set as element text, so XmlDocument escapes characters such as & and <
            // when serializing; an empty vName still produces an empty Name element, and the
            // processor decides whether to accept it.
            vendorAdd1.AppendChild(doc.CreateElement("Name")).InnerText = vName;

            doc.Save("VendorAdd.xml");

            // GlobalData.input now holds this request, so a caller that reads it afterwards sees
            // exactly the XML that was sent.
            GlobalData.input = doc.OuterXml;
            //Send to QuickBook
            string response = rp.ProcessRequest(GlobalData.ticket, GlobalData.input);

            // A second document parses the response. With XmlResolver set to null, DTDs or
            // external entities referenced in the response are not fetched while parsing.
            XmlDocument statusDoc = new XmlDocument();
            statusDoc.XmlResolver = null;
            string status = null;

            // Assigning InnerXml parses the whole response string; a null or malformed response
            // throws here and is not caught.
            statusDoc.InnerXml = response;

            // GetElementsByTagName searches the whole tree, so VendorAddRs is found under
            // QBXMLMsgsRs without spelling out the path.
            XmlNodeList statusNodeList = statusDoc.GetElementsByTagName("VendorAddRs");

            foreach (XmlNode stats in statusNodeList)
            {
                // Each matched element must have a statusCode attribute, otherwise the indexer
                // yields null and .Value throws. With one request per document there is one
                // VendorAddRs, so the value kept is that element's; "0" is the success code, and
                // other codes come with a statusMessage that is not read.
                status = stats.Attributes["statusCode"].Value;
            }

            return status;
        }

        /// <summary>
        /// Same steps as addVendor with CustomerAddRq: only the Name is sent, and the status string
        /// from the response is returned for the caller to compare, for example with "0".
        /// </summary>
        public static string addCustomer(string cust)
        {
            GlobalData.input = null;
            //BUILD DOCUMENT
            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"7.0\""));
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));

            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

            XmlElement customerAdd = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("CustomerAddRq"));
            customerAdd.SetAttribute("requestID", "1");

            XmlElement customerAdd1 = (XmlElement)customerAdd.AppendChild(doc.CreateElement("CustomerAdd"));
            // cust becomes the customer's Name; the sales order methods later refer to a customer
            // by this text in CustomerRef/FullName, so the two must match exactly.
            customerAdd1.AppendChild(doc.CreateElement("Name")).InnerText = cust;

            doc.Save("CustomerAdd.xml");

            GlobalData.input = doc.OuterXml;
            //Send to QuickBook
            string response = rp.ProcessRequest(GlobalData.ticket, GlobalData.input);

            XmlDocument statusDoc = new XmlDocument();
            // As in addVendor, the resolver is cleared before the response is parsed.
            statusDoc.XmlResolver = null;
            string status = null;

            statusDoc.InnerXml = response;

            // The last CustomerAddRs statusCode is returned, or null when the response has no
            // such element.
            XmlNodeList statusNodeList = statusDoc.GetElementsByTagName("CustomerAddRs");

            foreach (XmlNode stats in statusNodeList)
            {
                status = stats.Attributes["statusCode"].Value;
            }

            return status;
        }

        /// <summary>
        /// Adds a ship method by name. The response is neither parsed nor returned, so the caller
        /// learns nothing of the result; only exceptions from building, saving or ProcessRequest
        /// surface.
        /// </summary>
        public static void addShipMethod(string shpM)
        {
            GlobalData.input = null;
          
            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"7.0\""));
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));

            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

            XmlElement qbShipMethodAdd = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("ShipMethodAddRq"));
            qbShipMethodAdd.SetAttribute("requestID", "1");

            XmlElement qbShipMethodAdd2 = (XmlElement)qbShipMethodAdd.AppendChild(doc.CreateElement("ShipMethodAdd"));
            // ShipMethodRef/FullName in the order methods must equal this Name, and
            // checkShipMethod looks up the same text.
            qbShipMethodAdd2.AppendChild(doc.CreateElement("Name")).InnerText = shpM;

            doc.Save("ShipMethodAdd.xml");

            GlobalData.input = doc.OuterXml;
            //Send to QuickBook
            rp.ProcessRequest(GlobalData.ticket, GlobalData.input);

        }

        /// <summary>
        /// Creates an Expense account with the fixed name "Tax Account", the name checkTaxAccount
        /// queries and addItemOtherCharge points its AccountRef at. It takes no input and discards
        /// the response, so success is not reported here.
        /// </summary>
        public static void addTaxAccount()
        {
            GlobalData.input = null;
            //BUILD DOCUMENT
            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"7.0\""));
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));

            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

            XmlElement qbAccountAdd = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("AccountAddRq"));
            // requestID is "2" here while the other add requests use "1"; since no response is
            // matched by ID in this class, the value has no effect on results.
            qbAccountAdd.SetAttribute("requestID", "2");

            XmlElement qbAccountAdd2 = (XmlElement)qbAccountAdd.AppendChild(doc.CreateElement("AccountAdd"));
            qbAccountAdd2.AppendChild(doc.CreateElement("Name")).InnerText = "Tax Account";
            // AccountType follows Name because qbXML checks child order against its schema;
            // swapping the two appends makes the request fail validation.
            qbAccountAdd2.AppendChild(doc.CreateElement("AccountType")).InnerText = "Expense";

            doc.Save("AccountAdd.xml");

            GlobalData.input = doc.OuterXml;
            rp.ProcessRequest(GlobalData.ticket, GlobalData.input);
        }

        /// <summary>
        /// Creates an other-charge item named itemName whose SalesTaxCodeRef uses tax as a full
        /// name and whose SalesOrPurchase block holds Desc and an AccountRef to "Tax Account". That
        /// account has to exist when the request runs, which checkTaxAccount and addTaxAccount can
        /// establish. The response is discarded.
        /// </summary>
        public static void addItemOtherCharge(string itemName,string tax,string Desc)
        {
            GlobalData.input = null;
            //BUILD DOCUMENT
            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"7.0\""));
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));

            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

            XmlElement qbItemAdd = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("ItemOtherChargeAddRq"));
            qbItemAdd.SetAttribute("requestID", "2");

            XmlElement qbItemAdd2 = (XmlElement)qbItemAdd.AppendChild(doc.CreateElement("ItemOtherChargeAdd"));
            // The order methods refer to items by the fixed names "Item Tax" and "Item Non-Tax",
            // so items with those names must exist, for example added here.
            qbItemAdd2.AppendChild(doc.CreateElement("Name")).InnerText = itemName;

            // SalesTaxCodeRef sits between Name and SalesOrPurchase to keep the schema order; tax
            // is a tax code's full name, not a ListID.
            XmlElement qbSalesTax = (XmlElement)qbItemAdd2.AppendChild(doc.CreateElement("SalesTaxCodeRef"));
            qbSalesTax.AppendChild(doc.CreateElement("FullName")).InnerText = tax;

            // SalesOrPurchase gives one description and one account used for both selling and
            // buying the item, instead of separate sales and purchase blocks.
            XmlElement qbSalesPurchase = (XmlElement)qbItemAdd2.AppendChild(doc.CreateElement("SalesOrPurchase"));
            qbSalesPurchase.AppendChild(doc.CreateElement("Desc")).InnerText = Desc;

            // The AccountRef is nested inside SalesOrPurchase after Desc, so the account belongs
            // to that block rather than to the item element itself.
            XmlElement qbAccountRef = (XmlElement)qbSalesPurchase.AppendChild(doc.CreateElement("AccountRef"));
            qbAccountRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Tax Account";

            doc.Save("ItemAdd.xml");

            GlobalData.input = doc.OuterXml;
            rp.ProcessRequest(GlobalData.ticket, GlobalData.input);
        }

        /// <summary>
        /// All values are fixed literals, and any exception is caught and shown.
        /// </summary>
        public void addSalesOrder()
        {
            // The try covers building, saving and sending alike, so any failure is shown in a
            // message box and the method returns normally.
            try
            {
                GlobalData.input = null;
                XmlDocument doc = new XmlDocument();

                doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
                doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"7.0\""));
                XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));

                XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
                qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

                XmlElement qbSalesOrderAdd = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("SalesOrderAddRq"));
                qbSalesOrderAdd.SetAttribute("requestID", "1");

                // The header elements below are appended in the order the SalesOrderAdd schema
                // expects, from CustomerRef down to the lines; refs such as ClassRef and
                // TemplateRef must name records that already exist in the company file.
                XmlElement qbSalesOrderAdd2 = (XmlElement)qbSalesOrderAdd.AppendChild(doc.CreateElement("SalesOrderAdd"));

                XmlElement qbCustomerRef = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("CustomerRef"));
                qbCustomerRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Sample, Customer";

                XmlElement qbClassRef = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("ClassRef"));
                qbClassRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Landscaping";

                XmlElement qbTemplateRef = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("TemplateRef"));
                qbTemplateRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Custom Sales Order";

                qbSalesOrderAdd2.AppendChild(doc.CreateElement("TxnDate")).InnerText = "2019-04-26";

                qbSalesOrderAdd2.AppendChild(doc.CreateElement("RefNumber")).InnerText = "23112628110";


                XmlElement qbBillAdd = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("BillAddress"));
                qbBillAdd.AppendChild(doc.CreateElement("Addr1")).InnerText = "Latasan";
                qbBillAdd.AppendChild(doc.CreateElement("Addr2")).InnerText = "Labogon";
                qbBillAdd.AppendChild(doc.CreateElement("Addr3")).InnerText = "Paknaan";
                qbBillAdd.AppendChild(doc.CreateElement("Addr4")).InnerText = "Basak";
                qbBillAdd.AppendChild(doc.CreateElement("City")).InnerText = "Mandaue";
                qbBillAdd.AppendChild(doc.CreateElement("State")).InnerText = "Cebu";
                qbBillAdd.AppendChild(doc.CreateElement("PostalCode")).InnerText = "6014";
                qbBillAdd.AppendChild(doc.CreateElement("Country")).InnerText = "Philippines";
                qbBillAdd.AppendChild(doc.CreateElement("Note")).InnerText = "Fortesting";

                XmlElement qbShipAdd = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("ShipAddress"));
                qbShipAdd.AppendChild(doc.CreateElement("Addr1")).InnerText = "Mabolo";
                qbShipAdd.AppendChild(doc.CreateElement("Addr2")).InnerText = "Jagobiao";
                qbShipAdd.AppendChild(doc.CreateElement("Addr3")).InnerText = "Lacion";
                qbShipAdd.AppendChild(doc.CreateElement("Addr4")).InnerText = "Liloan";
                qbShipAdd.AppendChild(doc.CreateElement("City")).InnerText = "Bogo";
                qbShipAdd.AppendChild(doc.CreateElement("State")).InnerText = "Cebu";
                qbShipAdd.AppendChild(doc.CreateElement("PostalCode")).InnerText = "6014";
                qbShipAdd.AppendChild(doc.CreateElement("Country")).InnerText = "Philippines";
                qbShipAdd.AppendChild(doc.CreateElement("Note")).InnerText = "testing only";

                qbSalesOrderAdd2.AppendChild(doc.CreateElement("PONumber")).InnerText = "12345";

                XmlElement qbTermsRef = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("TermsRef"));
                qbTermsRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Net 60";

                qbSalesOrderAdd2.AppendChild(doc.CreateElement("DueDate")).InnerText = "2017-05-02";

                XmlElement qbSalesRepRef = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("SalesRepRef"));
                qbSalesRepRef.AppendChild(doc.CreateElement("FullName")).InnerText = "SBH";

                qbSalesOrderAdd2.AppendChild(doc.CreateElement("FOB")).InnerText = "Air Shipping";

                qbSalesOrderAdd2.AppendChild(doc.CreateElement("ShipDate")).InnerText = "2017-04-26";

                // The ship method is matched by full name; addShipMethod and checkShipMethod work
                // with the same names.
                XmlElement qbShipMethodRef = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("ShipMethodRef"));
                qbShipMethodRef.AppendChild(doc.CreateElement("FullName")).InnerText = "DHL";

                // ItemSalesTaxRef names a sales tax item by full name, which, like the other refs,
                // has to exist for the add to pass.
                XmlElement qbItemSalesTaxRef = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("ItemSalesTaxRef"));
                qbItemSalesTaxRef.AppendChild(doc.CreateElement("FullName")).InnerText = "County, San Thomas";

                qbSalesOrderAdd2.AppendChild(doc.CreateElement("IsManuallyClosed")).InnerText = "false";

                qbSalesOrderAdd2.AppendChild(doc.CreateElement("Memo")).InnerText = "Proof of Concept";

                XmlElement qbCustomerMsgRef = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("CustomerMsgRef"));
                qbCustomerMsgRef.AppendChild(doc.CreateElement("FullName")).InnerText = "All work is complete!";

                qbSalesOrderAdd2.AppendChild(doc.CreateElement("IsToBePrinted")).InnerText = "true";
                qbSalesOrderAdd2.AppendChild(doc.CreateElement("IsToBeEmailed")).InnerText = "true";

                XmlElement qbCustomerRef2 = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("CustomerSalesTaxCodeRef"));
                qbCustomerRef2.AppendChild(doc.CreateElement("FullName")).InnerText = "Tax";

                qbSalesOrderAdd2.AppendChild(doc.CreateElement("Other")).InnerText = "Other";

                // The line must come after all header elements. Its Amount of 150.00 equals
                // Quantity 3 times Rate 50, so changing one of those means changing Amount too to
                // keep the line consistent.
                XmlElement qbSalesOrderLineRef = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("SalesOrderLineAdd"));

                XmlElement qbSalesOrderItemRef = (XmlElement)qbSalesOrderLineRef.AppendChild(doc.CreateElement("ItemRef"));
                qbSalesOrderItemRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Pump";

                qbSalesOrderLineRef.AppendChild(doc.CreateElement("Desc")).InnerText = "For Construction";
                qbSalesOrderLineRef.AppendChild(doc.CreateElement("Quantity")).InnerText = "3";
                qbSalesOrderLineRef.AppendChild(doc.CreateElement("UnitOfMeasure")).InnerText = "each";
                qbSalesOrderLineRef.AppendChild(doc.CreateElement("Rate")).InnerText = "50";

                XmlElement qbSOClassRef = (XmlElement)qbSalesOrderLineRef.AppendChild(doc.CreateElement("ClassRef"));
                qbSOClassRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Design";

                qbSalesOrderLineRef.AppendChild(doc.CreateElement("Amount")).InnerText = "150.00";

                XmlElement qbSOSalesTaxCodeRef = (XmlElement)qbSalesOrderLineRef.AppendChild(doc.CreateElement("SalesTaxCodeRef"));
                qbSOSalesTaxCodeRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Tax";
                qbSalesOrderLineRef.AppendChild(doc.CreateElement("IsManuallyClosed")).InnerText = "true";
                qbSalesOrderLineRef.AppendChild(doc.CreateElement("Other1")).InnerText = "Other1";
                qbSalesOrderLineRef.AppendChild(doc.CreateElement("Other2")).InnerText = "Other2";



                // The group line adds the item group named "Package" with Quantity 2; it follows
                // the ordinary line because line adds and group adds share one sequence at the end
                // of SalesOrderAdd.
                XmlElement qbSalesOrderLineGroupAdd = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("SalesOrderLineGroupAdd"));
                XmlElement qbSalesOrderItemGroupRef = (XmlElement)qbSalesOrderLineGroupAdd.AppendChild(doc.CreateElement("ItemGroupRef"));
                qbSalesOrderItemGroupRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Package";
                qbSalesOrderLineGroupAdd.AppendChild(doc.CreateElement("Quantity")).InnerText = "2";

                // SalesOrder.xml is also written by addSO, so the file shows whichever of the two
                // ran last.
                doc.Save("SalesOrder.xml");

                GlobalData.input = doc.OuterXml;
                rp.ProcessRequest(GlobalData.ticket, GlobalData.input);
            }
            catch(Exception ea)
            {
                // MessageBox.Show blocks until the user closes it, so the method only returns
                // after the error has been dismissed.
                MessageBox.Show(ea.ToString());
            }
        }

        /// <summary>
        /// Creates a sales order for custName with two lines: "Item Tax" carrying taxAmt and "Item
        /// Non-Tax" carrying nonTaxAmt. The customer, the carrier as a ship method name and both
        /// items must already exist under those names; amounts and shipDate are sent as given, so
        /// they must already be in a form the processor accepts, such as "12.50" and a yyyy-mm-dd
        /// date.
        /// </summary>
        public static void addSO(string custName, string soNum, string poNum, string carrierMethod, string shipDate, string carrier, string taxAmt, string nonTaxAmt)
        {
            // Any exception, including a failure from truncation or ProcessRequest, is caught and
            // shown, and the caller gets no result or status from this method.
            try
            {
                GlobalData.input = null;
                // Replacing "%20" before the length checks means each limit applies to the decoded
                // text: "Air%20Freight" has 13 characters and becomes "Air Freight" with 11, which
                // stays under 13 and is sent unchanged.
                carrierMethod = carrierMethod.Replace("%20", " ");

                // Each limit is applied only to strings longer than it: an 11-character soNum is
                // sent as is, while a 12-character one goes through getStringFormat(soNum, 11).
                // checkSONumber applies the same rule before querying by RefNumber.
                if (soNum.Length > 11)
                {
                    soNum = RenriRa.Form1.getStringFormat(soNum, 11);
                }

                // PONumber on a sales order has a limit of 25 characters, unlike the 11 that addPO
                // uses for a purchase order's RefNumber.
                if (poNum.Length > 25)
                {
                    poNum = RenriRa.Form1.getStringFormat(poNum, 25);
                }
                //Limit character for carrierMethod and carrier 13 and 15 respectively
                if (carrierMethod.Length > 13)
                {
                    carrierMethod = RenriRa.Form1.getStringFormat(carrierMethod, 13);
                }
                if (carrier.Length > 15)
                {
                    carrier = RenriRa.Form1.getStringFormat(carrier, 15);
                }


                XmlDocument doc = new XmlDocument();

                doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
                doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"7.0\""));
                XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));

                XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
                qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

                XmlElement qbSalesOrderAdd = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("SalesOrderAddRq"));
                qbSalesOrderAdd.SetAttribute("requestID", "1");

                XmlElement qbSalesOrderAdd2 = (XmlElement)qbSalesOrderAdd.AppendChild(doc.CreateElement("SalesOrderAdd"));

                // The customer is matched by full name only; a name that does not exist makes the
                // processor reject the whole order.
                XmlElement qbCustomerRef = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("CustomerRef"));
                qbCustomerRef.AppendChild(doc.CreateElement("FullName")).InnerText = custName;

                // soNum becomes RefNumber, the value checkSONumber later searches for to fetch the
                // TxnID, EditSequence and line IDs that updateSalesOrder needs.
                qbSalesOrderAdd2.AppendChild(doc.CreateElement("RefNumber")).InnerText = soNum;

                qbSalesOrderAdd2.AppendChild(doc.CreateElement("PONumber")).InnerText = poNum;

                // FOB carries the carrier method as free text, while ShipMethodRef below must name
                // an existing ship method, so carrier works as a lookup key and carrierMethod does
                // not.
                qbSalesOrderAdd2.AppendChild(doc.CreateElement("FOB")).InnerText = carrierMethod;

                qbSalesOrderAdd2.AppendChild(doc.CreateElement("ShipDate")).InnerText = shipDate;

                XmlElement qbShipMethodRef = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("ShipMethodRef"));
                qbShipMethodRef.AppendChild(doc.CreateElement("FullName")).InnerText = carrier;

                // The taxable line is appended first and the non-taxable one second;
                // updateSalesOrder puts "Item Tax" on txnLine1 and "Item Non-Tax" on txnLine2, the
                // same order.
                XmlElement qbSalesOrderLineRef1 = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("SalesOrderLineAdd"));

                XmlElement qbSalesOrderItemRef = (XmlElement)qbSalesOrderLineRef1.AppendChild(doc.CreateElement("ItemRef"));
                qbSalesOrderItemRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Item Tax";
                qbSalesOrderLineRef1.AppendChild(doc.CreateElement("Desc")).InnerText = "taxable";
                // UnitOfMeasure is sent as an empty element rather than left out.
                qbSalesOrderLineRef1.AppendChild(doc.CreateElement("UnitOfMeasure")).InnerText = "";
                qbSalesOrderLineRef1.AppendChild(doc.CreateElement("Amount")).InnerText = taxAmt;

                // The second line is built the same way with the non-taxable item and nonTaxAmt.
                XmlElement qbSalesOrderLineRef2 = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("SalesOrderLineAdd"));

                XmlElement qbSalesOrderItemRef2 = (XmlElement)qbSalesOrderLineRef2.AppendChild(doc.CreateElement("ItemRef"));
                qbSalesOrderItemRef2.AppendChild(doc.CreateElement("FullName")).InnerText = "Item Non-Tax";

                qbSalesOrderLineRef2.AppendChild(doc.CreateElement("Desc")).InnerText = "non-taxable";
                qbSalesOrderLineRef2.AppendChild(doc.CreateElement("UnitOfMeasure")).InnerText = "";
                qbSalesOrderLineRef2.AppendChild(doc.CreateElement("Amount")).InnerText = nonTaxAmt;

                doc.Save("SalesOrder.xml");

                GlobalData.input = doc.OuterXml;
                // The response is ignored, so the outcome of the add is not reported; only an
                // exception from ProcessRequest reaches the catch below.
                rp.ProcessRequest(GlobalData.ticket, GlobalData.input);
            }
            catch (Exception ea)
            {
                // The message box shows the full exception text and blocks until dismissed;
                // afterwards the method returns as if it had finished.
                MessageBox.Show(ea.ToString());
            }
        }

        /// <summary>
        /// Instance method that sends a purchase order built entirely from fixed literals,
        /// including ListIDs for every reference, under header version 13.0. Nothing here catches
        /// exceptions, and the response is discarded.
        /// </summary>
        public void addPurchaseOrderFull()
        {
            GlobalData.input = null;

            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            // The purchase order add and modify methods use version 13.0 while the sales order,
            // list and check requests use 7.0; every element here must exist in the 13.0 schema.
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));

            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

            XmlElement qbPurchaseOrderAdd = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("PurchaseOrderAddRq"));

            XmlElement qbPurchaseOrderAdd2 = (XmlElement)qbPurchaseOrderAdd.AppendChild(doc.CreateElement("PurchaseOrderAdd"));


            //Vendor Information
            XmlElement qbVendorRef = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("VendorRef"));
            // References here carry both ListID and FullName, where addPO sends FullName alone; a
            // ListID belongs to one company file, so these fixed values only resolve in a file
            // holding those records.
            qbVendorRef.AppendChild(doc.CreateElement("ListID")).InnerText = "80000071-1576421871";
            qbVendorRef.AppendChild(doc.CreateElement("FullName")).InnerText = "samplevendor";

            XmlElement qbClassRef = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("ClassRef"));
            qbClassRef.AppendChild(doc.CreateElement("ListID")).InnerText = "10000-934380929";
            qbClassRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Design";

            XmlElement qbShipTo = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("ShipToEntityRef"));
            qbShipTo.AppendChild(doc.CreateElement("ListID")).InnerText = "6E0001-1197764528";
            qbShipTo.AppendChild(doc.CreateElement("FullName")).InnerText = "Adam's Candy Shop";

            XmlElement qbTemplateRef = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("TemplateRef"));
            qbTemplateRef.AppendChild(doc.CreateElement("ListID")).InnerText = "50000-934382254";
            qbTemplateRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Custom Purchase Order";

            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("TxnDate")).InnerText = "2017-04-24";
            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("RefNumber")).InnerText = "12345";

            XmlElement qbVendorAdd = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("VendorAddress"));
            qbVendorAdd.AppendChild(doc.CreateElement("Addr1")).InnerText = "lot1";
            qbVendorAdd.AppendChild(doc.CreateElement("Addr2")).InnerText = "main street";
            qbVendorAdd.AppendChild(doc.CreateElement("Addr3")).InnerText = "latasan";
            qbVendorAdd.AppendChild(doc.CreateElement("Addr4")).InnerText = "labogon";
            qbVendorAdd.AppendChild(doc.CreateElement("City")).InnerText = "Mandaue";
            qbVendorAdd.AppendChild(doc.CreateElement("State")).InnerText = "Cebu";
            qbVendorAdd.AppendChild(doc.CreateElement("PostalCode")).InnerText = "6014";
            qbVendorAdd.AppendChild(doc.CreateElement("Country")).InnerText = "Philippines";
            qbVendorAdd.AppendChild(doc.CreateElement("Note")).InnerText = "PurchaseOrder ";
            XmlElement qbShipAdd = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("ShipAddress"));
            qbShipAdd.AppendChild(doc.CreateElement("Addr1")).InnerText = "Block1";
            qbShipAdd.AppendChild(doc.CreateElement("Addr2")).InnerText = "lot2";
            qbShipAdd.AppendChild(doc.CreateElement("Addr3")).InnerText = "east street";
            qbShipAdd.AppendChild(doc.CreateElement("Addr4")).InnerText = "labogon";
            qbShipAdd.AppendChild(doc.CreateElement("City")).InnerText = "Mandaue";
            qbShipAdd.AppendChild(doc.CreateElement("State")).InnerText = "Cebu";
            qbShipAdd.AppendChild(doc.CreateElement("PostalCode")).InnerText = "6014";
            qbShipAdd.AppendChild(doc.CreateElement("Country")).InnerText = "Philippines";
            qbShipAdd.AppendChild(doc.CreateElement("Note")).InnerText = "PurchaseOrder ";

            // TermsRef, like the other refs, gives both identifiers of an existing terms record.
            XmlElement qbTermsRef = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("TermsRef"));
            qbTermsRef.AppendChild(doc.CreateElement("ListID")).InnerText = "50000-934380930";
            qbTermsRef.AppendChild(doc.CreateElement("FullName")).InnerText = "2% 10 Net 30";

            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("DueDate")).InnerText = "2018-05-02";
            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("ExpectedDate")).InnerText = "2017-09-21";

            XmlElement qbShipMethodRef = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("ShipMethodRef"));
            qbShipMethodRef.AppendChild(doc.CreateElement("ListID")).InnerText = "10000-934380930";
            qbShipMethodRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Airborne";

            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("FOB")).InnerText = "OnPlane";

            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("Memo")).InnerText = "Full Purchase Order";

            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("IsToBePrinted")).InnerText = "true";
            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("IsToBeEmailed")).InnerText = "true";

            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("Other1")).InnerText = "other";
            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("Other2")).InnerText = "other";



            //ITEM LINE
            XmlElement qbPurchaseOrderLineRef = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("PurchaseOrderLineAdd"));

            // The item line's Amount of 75.00 matches Quantity 3 times Rate 25.00, so a change to
            // either of those needs Amount updated to keep the line consistent.
            XmlElement qbPurchaseOrderItemRef = (XmlElement)qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("ItemRef"));
            qbPurchaseOrderItemRef.AppendChild(doc.CreateElement("ListID")).InnerText = "90000-934380927";
            qbPurchaseOrderItemRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Sprinkler Hds";

            qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("ManufacturerPartNumber")).InnerText = "12CC";
            qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("Desc")).InnerText = "For Archery";
            qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("Quantity")).InnerText = "3";
            qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("UnitOfMeasure")).InnerText = "each";
            qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("Rate")).InnerText = "25.00";

            XmlElement qbPOClassRef = (XmlElement)qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("ClassRef"));
            qbPOClassRef.AppendChild(doc.CreateElement("ListID")).InnerText = "10000-934380929";
            qbPOClassRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Design";

            qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("Amount")).InnerText = "75.00";

            XmlElement qbPOCustRef = (XmlElement)qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("CustomerRef"));
            qbPOCustRef.AppendChild(doc.CreateElement("ListID")).InnerText = "6E0001-1197764528";
            qbPOCustRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Adam's Candy Shop";

            qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("ServiceDate")).InnerText = "2017-05-20";
            qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("Other1")).InnerText = "other";
            qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("Other2")).InnerText = "other";


            // The group line, appended after the item line, adds one unit of an item group
            // referenced by ListID and name.
            XmlElement qbPurchaseOrderLineGroupAdd = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("PurchaseOrderLineGroupAdd"));
            XmlElement qbPurchaseOrderItemGroupRef = (XmlElement)qbPurchaseOrderLineGroupAdd.AppendChild(doc.CreateElement("ItemGroupRef"));
            qbPurchaseOrderItemGroupRef.AppendChild(doc.CreateElement("ListID")).InnerText = "80000031-1576423367";
            qbPurchaseOrderItemGroupRef.AppendChild(doc.CreateElement("FullName")).InnerText = "package";
            qbPurchaseOrderLineGroupAdd.AppendChild(doc.CreateElement("Quantity")).InnerText = "1";

            // PurchaseOrder.xml is shared with addPO and holds whichever ran last.
            doc.Save("PurchaseOrder.xml");

            GlobalData.input = doc.OuterXml;
            rp.ProcessRequest(GlobalData.ticket, GlobalData.input);
        }

        /// <summary>
        /// Creates a purchase order for vendorName with RefNumber poNum and two lines, "Item Tax"
        /// with taxTotal and "Item Non-Tax" with nonTaxTotal. There is no try block, so a null
        /// argument (the Replace or a Length check throws), a failure in getStringFormat or one in
        /// ProcessRequest reaches the caller; the response is discarded.
        /// </summary>
        public static void addPO(string vendorName, string poNum, string carrier, string carrierMethod, string taxTotal, string nonTaxTotal)
        {
            // As in addSO, "%20" is replaced before measuring, so "Next%20Day%20Air%20Saver" (24
            // characters) becomes "Next Day Air Saver" (18), which is still over 13 and goes to
            // getStringFormat.
            carrierMethod = carrierMethod.Replace("%20", " ");
            GlobalData.input = null;
            //Limit character for poNum, carrier, and carrierMethod 11 15 13 respectively
            if (poNum.Length > 11)
            {
                // The 11 limit here matches the one checkPONumber applies before querying
                // RefNumber, so a lookup that starts from the same full number sends its value
                // through the same call.
                poNum = RenriRa.Form1.getStringFormat(poNum, 11);
            }
            if (carrier.Length > 15)
            {
                carrier = RenriRa.Form1.getStringFormat(carrier, 15);
            }
            if (carrierMethod.Length > 13)
            {
               
                carrierMethod = RenriRa.Form1.getStringFormat(carrierMethod, 13);              
            }


            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));

            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

            XmlElement qbPurchaseOrderAdd = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("PurchaseOrderAddRq"));

            XmlElement qbPurchaseOrderAdd2 = (XmlElement)qbPurchaseOrderAdd.AppendChild(doc.CreateElement("PurchaseOrderAdd"));


            //Vendor Information
            XmlElement qbVendorRef = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("VendorRef"));
            // The vendor is matched by full name; addVendor and checkVendor use the same text.
            qbVendorRef.AppendChild(doc.CreateElement("FullName")).InnerText = vendorName;

            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("RefNumber")).InnerText = poNum;

            XmlElement qbShipMethodRef = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("ShipMethodRef"));
            qbShipMethodRef.AppendChild(doc.CreateElement("FullName")).InnerText = carrier;
            // FOB takes the carrier method text and ShipMethodRef the carrier, as in addSO, but
            // here ShipMethodRef comes before FOB, matching the purchase order schema's order.
            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("FOB")).InnerText = carrierMethod;
            // Memo and IsToBePrinted are fixed: an empty memo, and the order marked to be printed.
            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("Memo")).InnerText = "";
            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("IsToBePrinted")).InnerText = "true";


            //ITEM LINE
            
            XmlElement qbPurchaseOrderLineRef1 = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("PurchaseOrderLineAdd"));

            // The taxable line is appended first; updatePurchaseOrder later writes "Item Tax" onto
            // the line named by itemTxnId1, so that ID has to be this line's.
            XmlElement qbPurchaseOrderItemRef1 = (XmlElement)qbPurchaseOrderLineRef1.AppendChild(doc.CreateElement("ItemRef"));
            qbPurchaseOrderItemRef1.AppendChild(doc.CreateElement("FullName")).InnerText = "Item Tax";
            qbPurchaseOrderLineRef1.AppendChild(doc.CreateElement("Desc")).InnerText = "Taxable";
            qbPurchaseOrderLineRef1.AppendChild(doc.CreateElement("UnitOfMeasure")).InnerText = "";
            qbPurchaseOrderLineRef1.AppendChild(doc.CreateElement("Amount")).InnerText = taxTotal;


            // The non-taxable line mirrors the first one, with nonTaxTotal as its Amount.
            XmlElement qbPurchaseOrderLineRef2 = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("PurchaseOrderLineAdd"));

            XmlElement qbPurchaseOrderItemRef2 = (XmlElement)qbPurchaseOrderLineRef2.AppendChild(doc.CreateElement("ItemRef"));
            qbPurchaseOrderItemRef2.AppendChild(doc.CreateElement("FullName")).InnerText = "Item Non-Tax";
            qbPurchaseOrderLineRef2.AppendChild(doc.CreateElement("Desc")).InnerText = "Non Taxable";
            qbPurchaseOrderLineRef2.AppendChild(doc.CreateElement("UnitOfMeasure")).InnerText = "";
            qbPurchaseOrderLineRef2.AppendChild(doc.CreateElement("Amount")).InnerText = nonTaxTotal;

            doc.Save("PurchaseOrder.xml");

            GlobalData.input = doc.OuterXml;
            rp.ProcessRequest(GlobalData.ticket, GlobalData.input);
        }

        /// <summary>
        /// Modifies an existing purchase order: poTxnId and poEditSeq must be its current TxnID and
        /// EditSequence, such as entries 1 and 2 of the list from checkPONumber, and a stale
        /// EditSequence makes the processor reject the change. The header fields and both lines are
        /// resent with the same limits and fixed item names as addPO; no exception is caught and
        /// the response is discarded.
        /// </summary>
        public static void updatePurchaseOrder(string vendorName, string poNum, string carrier, string carrierMethod, string poTxnId, string poEditSeq, string itemTxnId1, string itemTxnId2, string taxTotal, string nonTaxTotal)
        {
            carrierMethod = carrierMethod.Replace("%20", " ");
            GlobalData.input = null;
            //Limit character for poNum, carrier, and carrierMethod 11 15 13 respectively
            if (poNum.Length > 11)
            {
                poNum = RenriRa.Form1.getStringFormat(poNum, 11);
            }
            if (carrier.Length > 15)
            {
                carrier = RenriRa.Form1.getStringFormat(carrier, 15);
            }
            if (carrierMethod.Length > 13)
            {
                carrierMethod = RenriRa.Form1.getStringFormat(carrierMethod, 13);
            }



            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));

            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");
            
            XmlElement qbXMLMsgsRq2 = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("PurchaseOrderModRq"));

            XmlElement qbPurchaseOrderAdd2 = (XmlElement)qbXMLMsgsRq2.AppendChild(doc.CreateElement("PurchaseOrderMod"));

            // TxnID and EditSequence have to come first inside PurchaseOrderMod; the EditSequence
            // changes with every accepted edit, so it must be fetched again before each update.
            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("TxnID")).InnerText = poTxnId;
            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("EditSequence")).InnerText = poEditSeq;


            //Vendor Information
            XmlElement qbVendorRef = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("VendorRef"));
            qbVendorRef.AppendChild(doc.CreateElement("FullName")).InnerText = vendorName;

            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("RefNumber")).InnerText = poNum;

            XmlElement qbShipMethodRef = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("ShipMethodRef"));
            qbShipMethodRef.AppendChild(doc.CreateElement("FullName")).InnerText = carrier;

            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("FOB")).InnerText = carrierMethod;

            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("Memo")).InnerText = "";

            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("IsToBePrinted")).InnerText = "true";



            //ITEM LINE


            XmlElement qbPurchaseOrderLineRef = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("PurchaseOrderLineMod"));
            // Each line is addressed by its TxnLineID. When a Mod lists line items, lines of the
            // order that are not listed are removed, so both lines are sent every time even if
            // only one amount changed.
            qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("TxnLineID")).InnerText = itemTxnId1;

            XmlElement qbPurchaseOrderItemRef = (XmlElement)qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("ItemRef"));
            qbPurchaseOrderItemRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Item Tax";

            qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("Desc")).InnerText = "Taxable";
            qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("UnitOfMeasure")).InnerText = "";

            qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("Amount")).InnerText = taxTotal;

            // itemTxnId2 must be the non-taxable line's ID; with the two IDs swapped, each stored
            // line would receive the other item and amount.
            XmlElement qbPurchaseOrderLineRefd = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("PurchaseOrderLineMod"));
            qbPurchaseOrderLineRefd.AppendChild(doc.CreateElement("TxnLineID")).InnerText = itemTxnId2;

            XmlElement qbPurchaseOrderItemRefd = (XmlElement)qbPurchaseOrderLineRefd.AppendChild(doc.CreateElement("ItemRef"));
            qbPurchaseOrderItemRefd.AppendChild(doc.CreateElement("FullName")).InnerText = "Item Non-Tax";

            qbPurchaseOrderLineRefd.AppendChild(doc.CreateElement("Desc")).InnerText = "non-Taxable";
            qbPurchaseOrderLineRefd.AppendChild(doc.CreateElement("UnitOfMeasure")).InnerText = "";

            qbPurchaseOrderLineRefd.AppendChild(doc.CreateElement("Amount")).InnerText = nonTaxTotal;

            // UpdatePurchaseOrder.xml is shared with updatePurchaseOrderFull.
            doc.Save("UpdatePurchaseOrder.xml");

            GlobalData.input = doc.OuterXml;
            rp.ProcessRequest(GlobalData.ticket, GlobalData.input);
        }

        /// <summary>
        /// Instance method that modifies a purchase order using literals for every value, including
        /// TxnID, EditSequence and line IDs, so the request only succeeds while those literals
        /// match the stored order's current identifiers. No exception is caught and the response is
        /// discarded.
        /// </summary>
        public void updatePurchaseOrderFull()
        {
            GlobalData.input = null;


            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));

            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

            XmlElement qbPurchaseOrderAdd = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("PurchaseOrderModRq"));

            XmlElement qbPurchaseOrderAdd2 = (XmlElement)qbPurchaseOrderAdd.AppendChild(doc.CreateElement("PurchaseOrderMod"));
            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("TxnID")).InnerText = "8391-1576467294";
            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("EditSequence")).InnerText = "1576467294";


            //Vendor Information
            XmlElement qbVendorRef = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("VendorRef"));
            qbVendorRef.AppendChild(doc.CreateElement("ListID")).InnerText = "80000071-1576421871";
            qbVendorRef.AppendChild(doc.CreateElement("FullName")).InnerText = "samplevendor";

            XmlElement qbClassRef = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("ClassRef"));
            qbClassRef.AppendChild(doc.CreateElement("ListID")).InnerText = "10000-934380929";
            qbClassRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Design";

            XmlElement qbShipTo = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("ShipToEntityRef"));
            qbShipTo.AppendChild(doc.CreateElement("ListID")).InnerText = "6E0001-1197764528";
            qbShipTo.AppendChild(doc.CreateElement("FullName")).InnerText = "Adam's Candy Shop";

            XmlElement qbTemplateRef = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("TemplateRef"));
            qbTemplateRef.AppendChild(doc.CreateElement("ListID")).InnerText = "50000-934382254";
            qbTemplateRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Custom Purchase Order";

            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("TxnDate")).InnerText = "2017-05-09";
            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("RefNumber")).InnerText = "12";

            XmlElement qbVendorAdd = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("VendorAddress"));
            qbVendorAdd.AppendChild(doc.CreateElement("Addr1")).InnerText = "lot1";
            qbVendorAdd.AppendChild(doc.CreateElement("Addr2")).InnerText = "main street";
            qbVendorAdd.AppendChild(doc.CreateElement("Addr3")).InnerText = "latasan";
            qbVendorAdd.AppendChild(doc.CreateElement("Addr4")).InnerText = "labogon";
            qbVendorAdd.AppendChild(doc.CreateElement("City")).InnerText = "Mandaue";
            qbVendorAdd.AppendChild(doc.CreateElement("State")).InnerText = "Cebu";
            qbVendorAdd.AppendChild(doc.CreateElement("PostalCode")).InnerText = "6014";
            qbVendorAdd.AppendChild(doc.CreateElement("Country")).InnerText = "Philippines";
            qbVendorAdd.AppendChild(doc.CreateElement("Note")).InnerText = "PurchaseOrder ";
            XmlElement qbShipAdd = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("ShipAddress"));
            qbShipAdd.AppendChild(doc.CreateElement("Addr1")).InnerText = "Block1";
            qbShipAdd.AppendChild(doc.CreateElement("Addr2")).InnerText = "lot2";
            qbShipAdd.AppendChild(doc.CreateElement("Addr3")).InnerText = "east street";
            qbShipAdd.AppendChild(doc.CreateElement("Addr4")).InnerText = "labogon";
            qbShipAdd.AppendChild(doc.CreateElement("City")).InnerText = "Mandaue";
            qbShipAdd.AppendChild(doc.CreateElement("State")).InnerText = "Cebu";
            qbShipAdd.AppendChild(doc.CreateElement("PostalCode")).InnerText = "6014";
            qbShipAdd.AppendChild(doc.CreateElement("Country")).InnerText = "Philippines";
            qbShipAdd.AppendChild(doc.CreateElement("Note")).InnerText = "PurchaseOrder ";

            XmlElement qbTermsRef = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("TermsRef"));
            qbTermsRef.AppendChild(doc.CreateElement("ListID")).InnerText = "50000-934380930";
            qbTermsRef.AppendChild(doc.CreateElement("FullName")).InnerText = "2% 10 Net 30";

            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("DueDate")).InnerText = "2017-05-11";
            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("ExpectedDate")).InnerText = "2017-05-10";

            XmlElement qbShipMethodRef = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("ShipMethodRef"));
            qbShipMethodRef.AppendChild(doc.CreateElement("ListID")).InnerText = "10000-934380930";
            qbShipMethodRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Airborne";

            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("FOB")).InnerText = "OnPlane";

            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("Memo")).InnerText = "Full Purchase Order";

            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("IsToBePrinted")).InnerText = "true";
            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("IsToBeEmailed")).InnerText = "true";

            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("Other1")).InnerText = "other";
            qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("Other2")).InnerText = "other";



            //ITEM LINE


            XmlElement qbPurchaseOrderLineRef = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("PurchaseOrderLineMod"));
            // The line is changed in place through its TxnLineID, with Amount 75.00 again equal to
            // Quantity 3 times Rate 25.00.
            qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("TxnLineID")).InnerText = "8393-1576467294";

            XmlElement qbPurchaseOrderItemRef = (XmlElement)qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("ItemRef"));
            qbPurchaseOrderItemRef.AppendChild(doc.CreateElement("ListID")).InnerText = "90000-934380927";
            qbPurchaseOrderItemRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Sprinkler Hds";

            qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("ManufacturerPartNumber")).InnerText = "12CC";
            qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("Desc")).InnerText = "For Archery";
            qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("Quantity")).InnerText = "3";
            qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("UnitOfMeasure")).InnerText = "each";
            qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("Rate")).InnerText = "25.00";

            XmlElement qbPOClassRef = (XmlElement)qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("ClassRef"));
            qbPOClassRef.AppendChild(doc.CreateElement("ListID")).InnerText = "10000-934380929";
            qbPOClassRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Design";

            qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("Amount")).InnerText = "75.00";

            XmlElement qbPOCustRef = (XmlElement)qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("CustomerRef"));
            qbPOCustRef.AppendChild(doc.CreateElement("ListID")).InnerText = "6E0001-1197764528";
            qbPOCustRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Adam's Candy Shop";

            qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("ServiceDate")).InnerText = "2017-05-20";
            qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("Other1")).InnerText = "other";
            qbPurchaseOrderLineRef.AppendChild(doc.CreateElement("Other2")).InnerText = "other";

            // A group line is modified through PurchaseOrderLineGroupMod with its own TxnLineID;
            // here the group quantity is set to 4.
            XmlElement qbPurchaseOrderLineGroupAdd = (XmlElement)qbPurchaseOrderAdd2.AppendChild(doc.CreateElement("PurchaseOrderLineGroupMod"));
            qbPurchaseOrderLineGroupAdd.AppendChild(doc.CreateElement("TxnLineID")).InnerText = "8394-1576467294";
            
            XmlElement qbPurchaseOrderItemGroupRef = (XmlElement)qbPurchaseOrderLineGroupAdd.AppendChild(doc.CreateElement("ItemGroupRef"));
            qbPurchaseOrderItemGroupRef.AppendChild(doc.CreateElement("ListID")).InnerText = "80000031-1576423367";
            qbPurchaseOrderItemGroupRef.AppendChild(doc.CreateElement("FullName")).InnerText = "package";
            qbPurchaseOrderLineGroupAdd.AppendChild(doc.CreateElement("Quantity")).InnerText = "4";

            doc.Save("UpdatePurchaseOrder.xml");

            GlobalData.input = doc.OuterXml;
            rp.ProcessRequest(GlobalData.ticket, GlobalData.input);
        }

        /// <summary>
        /// Modifies the sales order given by txnId and editSeq, which must be current, such as
        /// entries 1 and 2 of checkSONumber's list. txnLine1 receives "Item Tax" with taxAmt and
        /// txnLine2 "Item Non-Tax" with nonTaxAmt, mirroring the line order of addSO. Nothing is
        /// caught and the response is discarded.
        /// </summary>
        public static void updateSalesOrder(string name, string soNum, string poNum, string carrier, string carrierMethod, string txnId, string editSeq, string txnLine1, string txnLine2, string taxAmt, string nonTaxAmt)
        {
            // Decoding "%20" comes before the length checks, as in addSO, so the limits measure
            // the decoded text.
            carrierMethod = carrierMethod.Replace("%20", " ");
            GlobalData.input = null;
            //Limit character for soNum, poNum, carrierMethod, and carrier, 11 25 13 15 respectively
            if (soNum.Length > 11)
            {
                // soNum uses the same limit as addSO and checkSONumber, so the RefNumber sent here
                // passes through the same call as when the order was created and found.
                soNum = RenriRa.Form1.getStringFormat(soNum, 11);
            }
            if (poNum.Length > 25)
            {
                poNum = RenriRa.Form1.getStringFormat(poNum, 25);
            }
            if (carrierMethod.Length > 13)
            {
                carrierMethod = RenriRa.Form1.getStringFormat(carrierMethod, 13);
            }

            if (carrier.Length > 15)
            {
                carrier = RenriRa.Form1.getStringFormat(carrier, 15);
            }


            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"7.0\""));
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));

            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");


            // This request carries requestID "1", which, as elsewhere, is not read back.
            XmlElement qbSalesOrderAdd = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("SalesOrderModRq"));
            qbSalesOrderAdd.SetAttribute("requestID", "1");

            XmlElement qbSalesOrderAdd2 = (XmlElement)qbSalesOrderAdd.AppendChild(doc.CreateElement("SalesOrderMod"));

            qbSalesOrderAdd2.AppendChild(doc.CreateElement("TxnID")).InnerText = txnId;
            qbSalesOrderAdd2.AppendChild(doc.CreateElement("EditSequence")).InnerText = editSeq;

            XmlElement qbCustomerRef = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("CustomerRef"));
            qbCustomerRef.AppendChild(doc.CreateElement("FullName")).InnerText = name;

            qbSalesOrderAdd2.AppendChild(doc.CreateElement("RefNumber")).InnerText = soNum;

            qbSalesOrderAdd2.AppendChild(doc.CreateElement("PONumber")).InnerText = poNum;

            qbSalesOrderAdd2.AppendChild(doc.CreateElement("FOB")).InnerText = carrierMethod;

            // ShipDate and Memo below are fixed literals rather than arguments, so every update
            // sets the order's ship date and memo to those values whatever addSO stored.
            qbSalesOrderAdd2.AppendChild(doc.CreateElement("ShipDate")).InnerText = "2017-04-26";

            XmlElement qbShipMethodRef = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("ShipMethodRef"));
            qbShipMethodRef.AppendChild(doc.CreateElement("FullName")).InnerText = carrier;

            qbSalesOrderAdd2.AppendChild(doc.CreateElement("Memo")).InnerText = "Proof of Concept";

            ///TAX
            XmlElement qbSalesOrderLineRef1 = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("SalesOrderLineMod"));

            // txnLine1 must be the taxable line's ID; with the IDs swapped, each stored line would
            // get the other item and amount.
            qbSalesOrderLineRef1.AppendChild(doc.CreateElement("TxnLineID")).InnerText = txnLine1;

            XmlElement qbSalesOrderItemRef = (XmlElement)qbSalesOrderLineRef1.AppendChild(doc.CreateElement("ItemRef"));
            qbSalesOrderItemRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Item Tax";
            qbSalesOrderLineRef1.AppendChild(doc.CreateElement("Desc")).InnerText = "taxable";
            qbSalesOrderLineRef1.AppendChild(doc.CreateElement("UnitOfMeasure")).InnerText = "";
            qbSalesOrderLineRef1.AppendChild(doc.CreateElement("Amount")).InnerText = taxAmt;

            ///NON TAX
            XmlElement qbSalesOrderLineRef2 = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("SalesOrderLineMod"));

            // The second Mod names txnLine2; as with purchase orders, listing both lines keeps
            // either from being dropped from the order.
            qbSalesOrderLineRef2.AppendChild(doc.CreateElement("TxnLineID")).InnerText = txnLine2;

            XmlElement qbSalesOrderItemRef2 = (XmlElement)qbSalesOrderLineRef2.AppendChild(doc.CreateElement("ItemRef"));
            qbSalesOrderItemRef2.AppendChild(doc.CreateElement("FullName")).InnerText = "Item Non-Tax";

            qbSalesOrderLineRef2.AppendChild(doc.CreateElement("Desc")).InnerText = "non-taxable";
            qbSalesOrderLineRef2.AppendChild(doc.CreateElement("UnitOfMeasure")).InnerText = "";
            qbSalesOrderLineRef2.AppendChild(doc.CreateElement("Amount")).InnerText = nonTaxAmt;

            // UpdateSalesOrder.xml is shared with updateSaleOrderFull.
            doc.Save("UpdateSalesOrder.xml");

            GlobalData.input = doc.OuterXml;
            rp.ProcessRequest(GlobalData.ticket, GlobalData.input);
        }

        /// <summary>
        /// Instance method that modifies a sales order with literals for every value, including
        /// TxnID, EditSequence and all line IDs, so it only succeeds while they match the stored
        /// order. No exception is caught and the response is discarded.
        /// </summary>
        public void updateSaleOrderFull()
        {
            GlobalData.input = null;


            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"7.0\""));
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));

            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");


            XmlElement qbSalesOrderAdd = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("SalesOrderModRq"));
            qbSalesOrderAdd.SetAttribute("requestID", "1");

            XmlElement qbSalesOrderAdd2 = (XmlElement)qbSalesOrderAdd.AppendChild(doc.CreateElement("SalesOrderMod"));

            qbSalesOrderAdd2.AppendChild(doc.CreateElement("TxnID")).InnerText = "834D-1576390000";
            qbSalesOrderAdd2.AppendChild(doc.CreateElement("EditSequence")).InnerText = "1576420849";

            XmlElement qbCustomerRef = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("CustomerRef"));
            qbCustomerRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Sample, Customer";

            XmlElement qbClassRef = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("ClassRef"));
            qbClassRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Landscaping";

            XmlElement qbTemplateRef = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("TemplateRef"));
            qbTemplateRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Custom Sales Order";

            qbSalesOrderAdd2.AppendChild(doc.CreateElement("TxnDate")).InnerText = "2019-05-08";

            qbSalesOrderAdd2.AppendChild(doc.CreateElement("RefNumber")).InnerText = "23";


            XmlElement qbBillAdd = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("BillAddress"));
            qbBillAdd.AppendChild(doc.CreateElement("Addr1")).InnerText = "Latasan";
            qbBillAdd.AppendChild(doc.CreateElement("Addr2")).InnerText = "Labogon";
            qbBillAdd.AppendChild(doc.CreateElement("Addr3")).InnerText = "Paknaan";
            qbBillAdd.AppendChild(doc.CreateElement("Addr4")).InnerText = "Basak";
            qbBillAdd.AppendChild(doc.CreateElement("City")).InnerText = "Mandaue";
            qbBillAdd.AppendChild(doc.CreateElement("State")).InnerText = "Cebu";
            qbBillAdd.AppendChild(doc.CreateElement("PostalCode")).InnerText = "6014";
            qbBillAdd.AppendChild(doc.CreateElement("Country")).InnerText = "Philippines";
            qbBillAdd.AppendChild(doc.CreateElement("Note")).InnerText = "Fortesting";

            XmlElement qbShipAdd = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("ShipAddress"));
            qbShipAdd.AppendChild(doc.CreateElement("Addr1")).InnerText = "Mabolo";
            qbShipAdd.AppendChild(doc.CreateElement("Addr2")).InnerText = "Jagobiao";
            qbShipAdd.AppendChild(doc.CreateElement("Addr3")).InnerText = "Lacion";
            qbShipAdd.AppendChild(doc.CreateElement("Addr4")).InnerText = "Liloan";
            qbShipAdd.AppendChild(doc.CreateElement("City")).InnerText = "Bogo";
            qbShipAdd.AppendChild(doc.CreateElement("State")).InnerText = "Cebu";
            qbShipAdd.AppendChild(doc.CreateElement("PostalCode")).InnerText = "6014";
            qbShipAdd.AppendChild(doc.CreateElement("Country")).InnerText = "Philippines";
            qbShipAdd.AppendChild(doc.CreateElement("Note")).InnerText = "testing only";

            qbSalesOrderAdd2.AppendChild(doc.CreateElement("PONumber")).InnerText = "12345";

            XmlElement qbTermsRef = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("TermsRef"));
            qbTermsRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Net 60";

            qbSalesOrderAdd2.AppendChild(doc.CreateElement("DueDate")).InnerText = "2017-05-09";

            XmlElement qbSalesRepRef = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("SalesRepRef"));
            qbSalesRepRef.AppendChild(doc.CreateElement("FullName")).InnerText = "SBH";

            qbSalesOrderAdd2.AppendChild(doc.CreateElement("FOB")).InnerText = "Air Shipping";

            qbSalesOrderAdd2.AppendChild(doc.CreateElement("ShipDate")).InnerText = "2017-04-26";

            XmlElement qbShipMethodRef = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("ShipMethodRef"));
            qbShipMethodRef.AppendChild(doc.CreateElement("FullName")).InnerText = "DHL";

            XmlElement qbItemSalesTaxRef = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("ItemSalesTaxRef"));
            qbItemSalesTaxRef.AppendChild(doc.CreateElement("FullName")).InnerText = "County, San Thomas";

            qbSalesOrderAdd2.AppendChild(doc.CreateElement("IsManuallyClosed")).InnerText = "false";

            qbSalesOrderAdd2.AppendChild(doc.CreateElement("Memo")).InnerText = "Proof of Concept";

            XmlElement qbCustomerMsgRef = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("CustomerMsgRef"));
            qbCustomerMsgRef.AppendChild(doc.CreateElement("FullName")).InnerText = "All work is complete!";

            qbSalesOrderAdd2.AppendChild(doc.CreateElement("IsToBePrinted")).InnerText = "true";
            qbSalesOrderAdd2.AppendChild(doc.CreateElement("IsToBeEmailed")).InnerText = "true";

            XmlElement qbCustomerRef2 = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("CustomerSalesTaxCodeRef"));
            qbCustomerRef2.AppendChild(doc.CreateElement("FullName")).InnerText = "Tax";

            qbSalesOrderAdd2.AppendChild(doc.CreateElement("Other")).InnerText = "Other";

            // The line Mod keeps Amount 150.00 equal to Quantity 3 times Rate 50.
            XmlElement qbSalesOrderLineRef = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("SalesOrderLineMod"));

            qbSalesOrderLineRef.AppendChild(doc.CreateElement("TxnLineID")).InnerText = "834F-1576390000";

            XmlElement qbSalesOrderItemRef = (XmlElement)qbSalesOrderLineRef.AppendChild(doc.CreateElement("ItemRef"));
            qbSalesOrderItemRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Pump";

            qbSalesOrderLineRef.AppendChild(doc.CreateElement("Desc")).InnerText = "For Construction";
            qbSalesOrderLineRef.AppendChild(doc.CreateElement("Quantity")).InnerText = "3";
            qbSalesOrderLineRef.AppendChild(doc.CreateElement("UnitOfMeasure")).InnerText = "each";
            qbSalesOrderLineRef.AppendChild(doc.CreateElement("Rate")).InnerText = "50";

            XmlElement qbSOClassRef = (XmlElement)qbSalesOrderLineRef.AppendChild(doc.CreateElement("ClassRef"));
            qbSOClassRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Design";

            qbSalesOrderLineRef.AppendChild(doc.CreateElement("Amount")).InnerText = "150.00";

            XmlElement qbSOSalesTaxCodeRef = (XmlElement)qbSalesOrderLineRef.AppendChild(doc.CreateElement("SalesTaxCodeRef"));
            qbSOSalesTaxCodeRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Tax";
            qbSalesOrderLineRef.AppendChild(doc.CreateElement("IsManuallyClosed")).InnerText = "true";
            qbSalesOrderLineRef.AppendChild(doc.CreateElement("Other1")).InnerText = "Other1";
            qbSalesOrderLineRef.AppendChild(doc.CreateElement("Other2")).InnerText = "Other2";

            // The group line is addressed by its own TxnLineID and its quantity set to 9.
            XmlElement qbSalesOrderLineGroupAdd = (XmlElement)qbSalesOrderAdd2.AppendChild(doc.CreateElement("SalesOrderLineGroupMod"));
            qbSalesOrderLineGroupAdd.AppendChild(doc.CreateElement("TxnLineID")).InnerText = "8350-1576390000";

            XmlElement qbSalesOrderItemGroupRef = (XmlElement)qbSalesOrderLineGroupAdd.AppendChild(doc.CreateElement("ItemGroupRef"));
            qbSalesOrderItemGroupRef.AppendChild(doc.CreateElement("FullName")).InnerText = "Package";
            qbSalesOrderLineGroupAdd.AppendChild(doc.CreateElement("Quantity")).InnerText = "9";

            doc.Save("UpdateSalesOrder.xml");

            GlobalData.input = doc.OuterXml;
            rp.ProcessRequest(GlobalData.ticket, GlobalData.input);
        }

        /// <summary>
        /// Queries vendors by exact full name and returns only the statusCode of VendorQueryRs, or
        /// null if the response has none; the vendor data in the response is not read. A status of
        /// "0" means a matching vendor came back, which lets the caller decide whether addVendor is
        /// needed.
        /// </summary>
        public static string checkVendor(string vName)
        {
            GlobalData.input = null;
            //BUILD DOCUMENT
            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"7.0\""));
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));

            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

            XmlElement qbVendorQuery = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("VendorQueryRq"));
            qbVendorQuery.SetAttribute("requestID", "1");
            // FullName directly under VendorQueryRq filters to that exact name; this request is
            // not saved to a file, unlike the add methods.
            qbVendorQuery.AppendChild(doc.CreateElement("FullName")).InnerText = vName;

            GlobalData.input = doc.OuterXml;
            //Process Request
            string response = rp.ProcessRequest(GlobalData.ticket, GlobalData.input);

            XmlDocument statusDoc = new XmlDocument();
            // The response is parsed with no resolver, so nothing it references externally is
            // loaded.
            statusDoc.XmlResolver = null;
            string statusCode = null;

            
            statusDoc.InnerXml = response;

            XmlNodeList statusNodeList = statusDoc.GetElementsByTagName("VendorQueryRs");

            // The loop keeps the last statusCode; with one query per document there is a single
            // VendorQueryRs. A missing statusCode attribute makes .Value throw, and nothing here
            // catches it.
            foreach (XmlNode stats in statusNodeList)
            {
                statusCode = stats.Attributes["statusCode"].Value;
            }

            return statusCode;
        }

        /// <summary>
        /// Looks up a customer by exact full name and returns the response's statusCode or null,
        /// the same way checkVendor does for vendors; the name checked is the kind addSO and
        /// updateSalesOrder place in CustomerRef.
        /// </summary>
        public static string checkCustomer(string cName)
        {
            GlobalData.input = null;
            //BUILD DOCUMENT
            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"7.0\""));
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));

            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

            XmlElement qbCustomerQuery = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("CustomerQueryRq"));
            qbCustomerQuery.SetAttribute("requestID", "1");
            qbCustomerQuery.AppendChild(doc.CreateElement("FullName")).InnerText = cName;

            GlobalData.input = doc.OuterXml;
            //Process Request
            string response = rp.ProcessRequest(GlobalData.ticket, GlobalData.input);

            XmlDocument statusDoc = new XmlDocument();
            statusDoc.XmlResolver = null;
            string statusCode = null;


            statusDoc.InnerXml = response;

            XmlNodeList statusNodeList = statusDoc.GetElementsByTagName("CustomerQueryRs");

            foreach (XmlNode stats in statusNodeList)
            {
                statusCode = stats.Attributes["statusCode"].Value;
            }

            return statusCode;
        }

        /// <summary>
        /// Queries only other-charge items, the type addItemOtherCharge creates, so an item of
        /// another type with the same name is not found; returns the statusCode or null.
        /// </summary>
        public static string checkItem(string iName)
        {
            GlobalData.input = null;
            //BUILD DOCUMENT
            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"7.0\""));
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));

            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

            XmlElement qbItemQuery = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("ItemOtherChargeQueryRq"));
            qbItemQuery.SetAttribute("requestID", "1");
            qbItemQuery.AppendChild(doc.CreateElement("FullName")).InnerText = iName;

            GlobalData.input = doc.OuterXml;
            //Process Request
            string response = rp.ProcessRequest(GlobalData.ticket, GlobalData.input);

            XmlDocument statusDoc = new XmlDocument();
            statusDoc.XmlResolver = null;
            string statusCode = null;


            statusDoc.InnerXml = response;

            XmlNodeList statusNodeList = statusDoc.GetElementsByTagName("ItemOtherChargeQueryRs");

            foreach (XmlNode stats in statusNodeList)
            {
                statusCode = stats.Attributes["statusCode"].Value;
            }

            return statusCode;
        }

        /// <summary>
        /// Looks up the fixed account name "Tax Account" and returns the statusCode or null; "0"
        /// means the account that addItemOtherCharge points at was returned, and any other value is
        /// the case in which addTaxAccount would be needed.
        /// </summary>
        public static string checkTaxAccount()
        {
            GlobalData.input = null;
            //BUILD DOCUMENT
            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"7.0\""));
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));

            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

            XmlElement qbAccountQuery = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("AccountQueryRq"));
            qbAccountQuery.SetAttribute("requestID", "1");
            // This literal must match the name in addTaxAccount and addItemOtherCharge exactly, or
            // the lookup and the reference diverge.
            qbAccountQuery.AppendChild(doc.CreateElement("FullName")).InnerText = "Tax Account";

            GlobalData.input = doc.OuterXml;
            //Process Request
            string response = rp.ProcessRequest(GlobalData.ticket, GlobalData.input);

            XmlDocument statusDoc = new XmlDocument();
            statusDoc.XmlResolver = null;
            string statusCode = null;


            statusDoc.InnerXml = response;

            XmlNodeList statusNodeList = statusDoc.GetElementsByTagName("AccountQueryRs");

            foreach (XmlNode stats in statusNodeList)
            {
                statusCode = stats.Attributes["statusCode"].Value;
            }

            return statusCode;
        }

        /// <summary>
        /// Returns the statusCode of SalesRepQueryRs for repName, or null; no method in this class
        /// creates sales reps, so this only reports whether one exists.
        /// </summary>
        public static string checkRep(string repName)
        {
            GlobalData.input = null;
            //BUILD DOCUMENT
            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"7.0\""));
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));

            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

            XmlElement qbSalesRepQuery = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("SalesRepQueryRq"));
            qbSalesRepQuery.SetAttribute("requestID", "1");
            qbSalesRepQuery.AppendChild(doc.CreateElement("FullName")).InnerText = repName;

            GlobalData.input = doc.OuterXml;
            //Process Request
            string response = rp.ProcessRequest(GlobalData.ticket, GlobalData.input);

            XmlDocument statusDoc = new XmlDocument();
            statusDoc.XmlResolver = null;
            string statusCode = null;


            statusDoc.InnerXml = response;

            XmlNodeList statusNodeList = statusDoc.GetElementsByTagName("SalesRepQueryRs");

            foreach (XmlNode stats in statusNodeList)
            {
                statusCode = stats.Attributes["statusCode"].Value;
            }

            return statusCode;
        }

        /// <summary>
        /// Looks up a ship method by exact name and returns the statusCode or null; the name
        /// checked is the one the order methods put in ShipMethodRef, and addShipMethod can create
        /// it.
        /// </summary>
        public static string checkShipMethod(string shpName)
        {
            GlobalData.input = null;
            //BUILD DOCUMENT
            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"7.0\""));
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));

            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

            XmlElement qbShipMethodQuery = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("ShipMethodQueryRq"));
            qbShipMethodQuery.SetAttribute("requestID", "1");
            qbShipMethodQuery.AppendChild(doc.CreateElement("FullName")).InnerText = shpName;

            GlobalData.input = doc.OuterXml;
            //Process Request
            string response = rp.ProcessRequest(GlobalData.ticket, GlobalData.input);

            XmlDocument statusDoc = new XmlDocument();
            statusDoc.XmlResolver = null;
            string statusCode = null;


            statusDoc.InnerXml = response;

            XmlNodeList statusNodeList = statusDoc.GetElementsByTagName("ShipMethodQueryRs");

            foreach (XmlNode stats in statusNodeList)
            {
                statusCode = stats.Attributes["statusCode"].Value;
            }

            return statusCode;
        }

        /// <summary>
        /// Finds a purchase order by RefNumber and returns a list: the statusCode first, then, only
        /// when that status is "0", the TxnID, the EditSequence and every TxnLineID in the
        /// response. These are the identifiers updatePurchaseOrder needs. Exceptions while reading
        /// the response are shown in a message box, but sending and parsing happen outside the try
        /// and reach the caller.
        /// </summary>
        public static List<string> checkPONumber(string poNum)
        {
            GlobalData.input = null;
            //BUILD DOCUMENT
            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"7.0\""));
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));

            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

            XmlElement qbPOQuery = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("PurchaseOrderQueryRq"));
            qbPOQuery.SetAttribute("requestID", "1");
            // RefNumber is cut to 11 characters, the form stored by addPO, or no order is found.
            if (poNum.Length > 11)
            {
                poNum = RenriRa.Form1.getStringFormat(poNum, 11);
            }
            // RefNumber as a query filter matches the reference number exactly, so it must be the
            // shortened form sent when the order was added.
            qbPOQuery.AppendChild(doc.CreateElement("RefNumber")).InnerText = poNum;
            // IncludeLineItems makes the response carry the order's lines; without it there would
            // be no TxnLineID to collect below.
            qbPOQuery.AppendChild(doc.CreateElement("IncludeLineItems")).InnerText = "true";
            GlobalData.input = doc.OuterXml;
            //Process Request
            string response = rp.ProcessRequest(GlobalData.ticket, GlobalData.input);

            XmlDocument statusDoc = new XmlDocument();
            statusDoc.XmlResolver = null;
            List < string > responseList = new List<string>();
            string statusCode = null;
            string tId = null;
            string eSeq = null;


            // Parsing sits outside the try, so a malformed response throws to the caller instead
            // of being shown.
            statusDoc.InnerXml = response;

            try
            {
                XmlNodeList statusNodeList = statusDoc.GetElementsByTagName("PurchaseOrderQueryRs");

                foreach (XmlNode stats in statusNodeList)
                {
                    statusCode = stats.Attributes["statusCode"].Value;
                }

                // The status is always entry 0; with no PurchaseOrderQueryRs in the response it is
                // null and the list becomes [null].
                responseList.Add(statusCode);
                // Any status other than "0" leaves the list with that single entry, so a caller
                // can tell found from not found by the list's length as well as its first entry.
                if (statusCode == "0")
                {
                    // GetElementsByTagName searches the whole response, so if several orders share
                    // the RefNumber, tId and eSeq end up as those of the last one in document
                    // order.
                    XmlNodeList TxnNodeList = statusDoc.GetElementsByTagName("TxnID");
                    foreach (XmlNode stats in TxnNodeList)
                    {
                        tId = stats.InnerText;
                    }
                    responseList.Add(tId);
                    XmlNodeList ESNodeList = statusDoc.GetElementsByTagName("EditSequence");
                    foreach (XmlNode stats in ESNodeList)
                    {
                        eSeq = stats.InnerText;
                    }
                    responseList.Add(eSeq);
                    // Every TxnLineID anywhere in the response is appended, including those of
                    // group lines and of lines inside groups. An order made by addPO yields ["0",
                    // TxnID, EditSequence, first line ID, second line ID] in response order, whose
                    // entries 1 to 4 line up with poTxnId, poEditSeq, itemTxnId1 and itemTxnId2.
                    XmlNodeList ItemTxNodeList = statusDoc.GetElementsByTagName("TxnLineID");
                    foreach (XmlNode stats in ItemTxNodeList)
                    {
                        responseList.Add(stats.InnerText);
                    }
                }

            }
            catch (Exception ea)
            {
                // A failure while reading, such as a matched element lacking statusCode, is shown
                // here and the list built so far is returned, possibly empty.
                MessageBox.Show(ea.ToString());
            }


            return responseList;
        }

        /// <summary>
        /// Same steps as checkPONumber for sales orders, and it also saves the query to
        /// salesOrderQuery.xml. For an order from addSO the list is ["0", TxnID, EditSequence, then
        /// the line IDs in response order], matching txnId, editSeq, txnLine1 and txnLine2 of
        /// updateSalesOrder.
        /// </summary>
        public static List<string> checkSONumber(string soNum)
        {
            GlobalData.input = null;
            //BUILD DOCUMENT
            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"7.0\""));
            XmlElement qbXML = (XmlElement)doc.AppendChild(doc.CreateElement("QBXML"));

            XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(doc.CreateElement("QBXMLMsgsRq"));
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

            XmlElement qbSOQuery = (XmlElement)qbXMLMsgsRq.AppendChild(doc.CreateElement("SalesOrderQueryRq"));
            qbSOQuery.SetAttribute("requestID", "1");
            // RefNumber is cut to 11 characters, the form stored by addSO and updateSalesOrder.
            if (soNum.Length > 11)
            {
                soNum = RenriRa.Form1.getStringFormat(soNum, 11);
            }
            qbSOQuery.AppendChild(doc.CreateElement("RefNumber")).InnerText = soNum;
            qbSOQuery.AppendChild(doc.CreateElement("IncludeLineItems")).InnerText = "true";
            // This is the only check method that writes its request to a file; the save happens
            // before sending, so the file exists even if the send fails.
            doc.Save("salesOrderQuery.xml");
            GlobalData.input = doc.OuterXml;
            //Process Request
            string response = rp.ProcessRequest(GlobalData.ticket, GlobalData.input);

            XmlDocument statusDoc = new XmlDocument();
            statusDoc.XmlResolver = null;
            List<string> responseList = new List<string>();
            string statusCode = null;
            string tId = null;
            string eSeq = null;


            // As in checkPONumber, a malformed response throws here, before the try is reached.
            statusDoc.InnerXml = response;

            try
            {
                XmlNodeList statusNodeList = statusDoc.GetElementsByTagName("SalesOrderQueryRs");

                foreach (XmlNode stats in statusNodeList)
                {
                    statusCode = stats.Attributes["statusCode"].Value;
                }

                responseList.Add(statusCode);
                // Only status "0" appends the IDs; otherwise the list holds just the status.
                if (statusCode == "0")
                {
                    XmlNodeList TxnNodeList = statusDoc.GetElementsByTagName("TxnID");
                    foreach (XmlNode stats in TxnNodeList)
                    {
                        tId = stats.InnerText;
                    }
                    responseList.Add(tId);
                    XmlNodeList ESNodeList = statusDoc.GetElementsByTagName("EditSequence");
                    foreach (XmlNode stats in ESNodeList)
                    {
                        eSeq = stats.InnerText;
                    }
                    responseList.Add(eSeq);
                    // Line IDs follow the TxnID and EditSequence in document order, one entry per
                    // TxnLineID found anywhere in the response.
                    XmlNodeList ItemTxNodeList = statusDoc.GetElementsByTagName("TxnLineID");
                    foreach (XmlNode stats in ItemTxNodeList)
                    {
                        responseList.Add(stats.InnerText);
                    }
                }

            }
            catch (Exception ea)
            {
                // The error is shown and swallowed, so the caller still receives whatever entries
                // were added before it.
                MessageBox.Show(ea.ToString());
            }


            // The list comes back even after an error was shown, so its length has to be checked
            // before reading entries 1 onward.
            return responseList;
        }
    }
}
