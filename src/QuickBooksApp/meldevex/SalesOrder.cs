/*
 * Holds one sales order's header values as plain strings and has no behavior. Each public property
 * reads and writes its own private field directly, so nothing is validated, trimmed or converted.
 * Every value reads as null until something sets it.
 */
namespace QuickBooksApp.meldevex
{
    public class SalesOrder
    {
        private string id_key, soNum_key, poNum_key, customerId_key, company_key, name_key, carrier_key, carrierMethod_key, repName_key,
            modifiedTime_key, shipDate_key;

        public string id { get => id_key; set => id_key = value; }
        public string soNum { get => soNum_key; set => soNum_key = value; }
        public string poNum { get => poNum_key; set => poNum_key = value; }
        public string customerId { get => customerId_key; set => customerId_key = value; }
        public string company { get => company_key; set => company_key = value; }
        public string name { get => name_key; set => name_key = value; }
        public string carrier { get => carrier_key; set => carrier_key = value; }
        public string carrierMethod { get => carrierMethod_key; set => carrierMethod_key = value; }
        public string repName { get => repName_key; set => repName_key = value; }
        /// <summary>
        /// Both times stay as raw text, so any date comparison or sorting needs the caller to parse
        /// them first.
        /// </summary>
        public string modifiedTime { get => modifiedTime_key; set => modifiedTime_key = value; }
        public string shipDate { get => shipDate_key; set => shipDate_key = value; }

    }
}
