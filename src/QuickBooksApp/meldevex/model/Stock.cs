/*
 * Represents a quantity of an item held in a container with a lot number. Every value is stored as
 * a string behind a plain pass-through property and stays null until set.
 */
namespace QuickBooksApp.meldevex.model
{
    public class Stock
    {
        private string id_key, itemNum_key, containerName_key, itemName_key, category_key, shortDesc_key, qty_key, uom_key, lotNum_key,
            containerId_key;

        public string id { get => id_key; set => id_key = value; }
        public string itemNum { get => itemNum_key; set => itemNum_key = value; }
        public string containerName { get => containerName_key; set => containerName_key = value; }
        public string itemName { get => itemName_key; set => itemName_key = value; }
        public string category { get => category_key; set => category_key = value; }
        public string shortDesc { get => shortDesc_key; set => shortDesc_key = value; }
        /// <summary>
        /// The quantity is text beside its unit of measure. Parse qty before adding or comparing,
        /// since null or non-numeric text is not rejected here.
        /// </summary>
        public string qty { get => qty_key; set => qty_key = value; }
        public string uom { get => uom_key; set => uom_key = value; }
        public string lotNum { get => lotNum_key; set => lotNum_key = value; }
        public string containerId { get => containerId_key; set => containerId_key = value; }
    }
}
