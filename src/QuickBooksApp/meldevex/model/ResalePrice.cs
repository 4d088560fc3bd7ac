/*
 * Records a resale amount for an item and customer as plain strings, linking them only through the
 * id and number values it stores. Nothing here checks that those references match.
 */
namespace QuickBooksApp.meldevex.model
{
    public class ResalePrice
    {
        private string id_key, customerId_key, itemNum_key, description_key, resaleAmt_key, itemId_key, sku_key, upc_key;

        public string id { get => id_key; set => id_key = value; }
        public string customerId { get => customerId_key; set => customerId_key = value; }
        public string itemNum { get => itemNum_key; set => itemNum_key = value; }
        public string description { get => description_key; set => description_key = value; }
        /// <summary>
        /// The amount is text, so parse it before any price arithmetic.
        /// </summary>
        public string resaleAmt { get => resaleAmt_key; set => resaleAmt_key = value; }
        public string itemId { get => itemId_key; set => itemId_key = value; }
        public string sku { get => sku_key; set => sku_key = value; }
        public string upc { get => upc_key; set => upc_key = value; }
    }
}
