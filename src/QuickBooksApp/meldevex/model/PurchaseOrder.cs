/*
 * Keeps purchase order header values as strings. Each property reads and writes its own private
 * field with no validation, so unset values are null.
 */
namespace QuickBooksApp.meldevex.model
{
    public class PurchaseOrder
    {
        private string id_key, poNum_key, modifiedTime_key, vendorId_key, carrier_key, carrierMethod_key;

        public string id { get => id_key; set => id_key = value; }
        public string poNum { get => poNum_key; set => poNum_key = value; }
        /// <summary>
        /// The modification time is raw text and is not parsed here.
        /// </summary>
        public string modifiedTime { get => modifiedTime_key; set => modifiedTime_key = value; }
        public string vendorId { get => vendorId_key; set => vendorId_key = value; }
        public string carrier { get => carrier_key; set => carrier_key = value; }
        public string carrierMethod { get => carrierMethod_key; set => carrierMethod_key = value; }


    }
}
