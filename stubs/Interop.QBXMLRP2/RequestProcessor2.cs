// Stand-in for the host's qbXML request processor (Interop.QBXMLRP2), which can't be had here.
// It keeps the company's records in an XML file in the working folder and answers the
// Add, Query and Mod requests that RequestFunction sends.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Interop.QBXMLRP2
{
    /// <summary>
    /// Each request in a qbXML message is routed by the suffix of its element name to Add, Query or
    /// Mod, and their replies are gathered into one response. The company element is saved to its
    /// file after every change. BeginSession loads that file and issues the ticket that
    /// ProcessRequest and EndSession check. IDs and edit sequences come from one counter.
    /// </summary>
    public enum QBFileMode
    {
        /// <summary>
        /// The real enum also offers single-user and multi-user modes. This stub has only this one,
        /// and BeginSession ignores it.
        /// </summary>
        qbFileOpenDoNotCare
    }

    public class RequestProcessor2
    {
        private const string DefaultCompanyFile = "QBCompany.xml";
        private static readonly object fileLock = new object();
        private bool connected;
        private string ticket, companyFile;
        private XElement company;

        /// <summary>
        /// Both arguments are ignored and nothing is reached, unlike the real processor, which
        /// connects to the running accounting program.
        /// </summary>
        public void OpenConnection(string appID, string appName)
        {
            connected = true;
        }

        public string BeginSession(string qbFile, QBFileMode openMode)
        {
            if (!connected)
                throw new COMException("The connection is not open.");
            // The real processor takes an empty name as the company file already open in the host
            // program. Here it means QBCompany.xml in the working folder, started empty when
            // missing.
            companyFile = qbFile == "" ? DefaultCompanyFile : qbFile;
            company = File.Exists(companyFile) ? XElement.Load(companyFile) : new XElement("Company", new XAttribute("next", 1));
            ticket = Guid.NewGuid().ToString();
            return ticket;
        }

        public void EndSession(string ticket)
        {
            CheckTicket(ticket);
            this.ticket = null;
        }

        public void CloseConnection()
        {
            connected = false;
        }

        public string ProcessRequest(string ticket, string qbXML)
        {
            lock (fileLock)
            {
                CheckTicket(ticket);
                var responses = new XElement("QBXMLMsgsRs");
                foreach (var request in XDocument.Parse(qbXML).Root.Element("QBXMLMsgsRq").Elements())
                {
                    string name = request.Name.LocalName;
                    var response = new XElement(name.Substring(0, name.Length - 2) + "Rs");
                    if (request.Attribute("requestID") != null)
                        response.SetAttributeValue("requestID", request.Attribute("requestID").Value);
                    if (name.EndsWith("AddRq"))
                        Add(name.Substring(0, name.Length - 5), request, response);
                    else if (name.EndsWith("QueryRq"))
                        Query(name.Substring(0, name.Length - 7), request, response);
                    else if (name.EndsWith("ModRq"))
                        Mod(name.Substring(0, name.Length - 5), request, response);
                    else
                        Status(response, 1, "Error", "Unknown request " + name);
                    responses.Add(response);
                }
                return new XDocument(new XElement("QBXML", responses)).ToString();
            }
        }

        private void CheckTicket(string ticket)
        {
            if (ticket == null || ticket != this.ticket)
                throw new COMException("The ticket is not that of the open session.");
        }

        // Orders are transactions (TxnID, lines with TxnLineID); everything else is a list (ListID)
        private static bool IsTxn(string kind)
        {
            return kind.EndsWith("Order");
        }

        private static string Name(XElement ret)
        {
            return (string)ret.Element("Name") ?? (string)ret.Element("FullName");
        }

        // IDs and edit sequences come from one counter kept in the company file
        private int Next()
        {
            int next = (int)company.Attribute("next");
            company.SetAttributeValue("next", next + 1);
            return next;
        }

        private string NextId()
        {
            return Next().ToString("X") + "-" + DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        private void Add(string kind, XElement request, XElement response)
        {
            var add = request.Element(kind + "Add");
            string name = Name(add);
            // Vendors and customers share one name list; other lists hold names within their own kind
            var sameList = kind == "Vendor" || kind == "Customer" ? new[] { "VendorRet", "CustomerRet" } : new[] { kind + "Ret" };
            if (!IsTxn(kind) && company.Elements().Any(e => sameList.Contains(e.Name.LocalName) && Name(e) == name))
            {
                Status(response, 3100, "Error", "The name \"" + name + "\" is already in use.");
                return;
            }
            var ret = new XElement(kind + "Ret", new XElement(IsTxn(kind) ? "TxnID" : "ListID", NextId()), new XElement("EditSequence", Next().ToString()));
            foreach (var field in add.Elements())
                ret.Add(field.Name.LocalName.EndsWith("Add") ? Line(field, "Add", NextId()) : new XElement(field));
            company.Add(ret);
            company.Save(companyFile);
            Status(response, 0, "Info", "Status OK");
            response.Add(new XElement(ret));
        }

        // A line of an order is stored as a Ret with its own TxnLineID
        private static XElement Line(XElement field, string suffix, string txnLineId)
        {
            string name = field.Name.LocalName;
            return new XElement(name.Substring(0, name.Length - suffix.Length) + "Ret", new XElement("TxnLineID", txnLineId), field.Elements().Where(e => e.Name != "TxnLineID"));
        }

        private void Query(string kind, XElement request, XElement response)
        {
            string fullName = (string)request.Element("FullName");
            string refNumber = (string)request.Element("RefNumber");
            bool lines = (string)request.Element("IncludeLineItems") == "true";
            var found = company.Elements()
                .Where(e => kind == "Item" ? e.Name.LocalName.StartsWith("Item") : e.Name.LocalName == kind + "Ret")
                .Where(e => fullName == null || Name(e) == fullName)
                .Where(e => refNumber == null || (string)e.Element("RefNumber") == refNumber)
                .ToList();
            if (found.Count == 0)
            {
                Status(response, 500, "Warn", "No " + kind + " matches the query.");
                return;
            }
            Status(response, 0, "Info", "Status OK");
            foreach (var ret in found)
            {
                var copy = new XElement(ret);
                if (!lines)
                    copy.Elements().Where(e => e.Name.LocalName.EndsWith("Ret")).Remove();
                response.Add(copy);
            }
        }

        private void Mod(string kind, XElement request, XElement response)
        {
            var mod = request.Element(kind + "Mod");
            var idName = IsTxn(kind) ? "TxnID" : "ListID";
            var stored = company.Elements(kind + "Ret").FirstOrDefault(e => (string)e.Element(idName) == (string)mod.Element(idName));
            if (stored == null)
            {
                Status(response, 3120, "Error", "No " + kind + " has the " + idName + " " + (string)mod.Element(idName) + ".");
                return;
            }
            if ((string)stored.Element("EditSequence") != (string)mod.Element("EditSequence"))
            {
                Status(response, 3200, "Error", "The EditSequence is out of date.");
                return;
            }
            var changed = new XElement(stored);
            foreach (var field in mod.Elements().Where(e => e.Name != idName && e.Name != "EditSequence"))
            {
                if (field.Name.LocalName.EndsWith("Mod"))
                {
                    string txnLineId = (string)field.Element("TxnLineID");
                    var line = changed.Elements().FirstOrDefault(e => e.Name.LocalName.EndsWith("Ret") && (string)e.Element("TxnLineID") == txnLineId);
                    if (line == null)
                    {
                        Status(response, 3120, "Error", "No line has the TxnLineID " + txnLineId + ".");
                        return;
                    }
                    line.ReplaceWith(Line(field, "Mod", txnLineId));
                }
                else if (changed.Element(field.Name) != null)
                    changed.Element(field.Name).ReplaceWith(new XElement(field));
                else
                    changed.Add(new XElement(field));
            }
            changed.Element("EditSequence").Value = Next().ToString();
            stored.ReplaceWith(changed);
            company.Save(companyFile);
            Status(response, 0, "Info", "Status OK");
            response.Add(new XElement(changed));
        }

        private static void Status(XElement response, int code, string severity, string message)
        {
            response.SetAttributeValue("statusCode", code);
            response.SetAttributeValue("statusSeverity", severity);
            response.SetAttributeValue("statusMessage", message);
        }
    }
}
