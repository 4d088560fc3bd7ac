/*
 * Describes one catalog item, with its identifiers, quantity limits and prices, as string
 * properties that pass straight through to private fields. No value is validated or converted, so
 * quantities and prices arrive as text. Every field stays null until assigned.
 */
namespace QuickBooksApp.meldevex.model
{
    public class Item
    {
        private string id_key, itemType_key, num_key, name_key, shortDesc_key, imgPath_key, barcode_key, category_key, uom_key, qtyUnit_key,
                qtyMin_key, qtyAlert_key, qtyMax_key, qtyOrd_key, msrp_key, price_key, style_key, size_key, sku_key, upc_key;
        public string id { get => id_key; set => id_key = value; }
        public string itemType { get => itemType_key; set => itemType_key = value; }
        public string num { get => num_key; set => num_key = value; }
        public string name { get => name_key; set => name_key = value; }
        public string shortDesc { get => shortDesc_key; set => shortDesc_key = value; }
        public string imgPath { get => imgPath_key; set => imgPath_key = value; }
        public string barcode { get => barcode_key; set => barcode_key = value; }
        public string category { get => category_key; set => category_key = value; }
        public string uom { get => uom_key; set => uom_key = value; }
        public string qtyUnit { get => qtyUnit_key; set => qtyUnit_key = value; }
        /// <summary>
        /// The quantity bounds are strings, so comparing them as text misorders numbers: by ordinal
        /// comparison "100" is less than "20". Parse them before testing stock levels.
        /// </summary>
        public string qtyMin { get => qtyMin_key; set => qtyMin_key = value; }
        public string qtyAlert { get => qtyAlert_key; set => qtyAlert_key = value; }
        public string qtyMax { get => qtyMax_key; set => qtyMax_key = value; }
        public string qtyOrd { get => qtyOrd_key; set => qtyOrd_key = value; }
        /// <summary>
        /// The msrp and price values are separate raw strings, and nothing here relates or checks
        /// one against the other.
        /// </summary>
        public string msrp { get => msrp_key; set => msrp_key = value; }
        public string price { get => price_key; set => price_key = value; }
        public string style { get => style_key; set => style_key = value; }
        public string size { get => size_key; set => size_key = value; }
        public string sku { get => sku_key; set => sku_key = value; }
        public string upc { get => upc_key; set => upc_key = value; }

    }
}
