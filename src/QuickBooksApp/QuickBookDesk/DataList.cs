/*
 * Reads the statusCode attribute of the last element named nodeName in an XML string, or returns
 * null if none match; an element without that attribute throws. External entity resolution is
 * disabled.
 */
using System;
using System.Data.OleDb;
using System.Xml;

namespace QuickBooksApp.QuickBookDesk
{
    public class DataList
    {
        public static string getStatusCode(string list, string nodeName)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            String statusCode = null;
            xmldoc.InnerXml = list;
            XmlNodeList nlErrorCodeStatus = xmldoc.GetElementsByTagName(nodeName);


            foreach (XmlNode nodeErrorCodeStatus in nlErrorCodeStatus)
            {
                statusCode = nodeErrorCodeStatus.Attributes["statusCode"].Value;
            }
            return statusCode;
        }
    }
}
