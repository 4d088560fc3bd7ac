/*
 * Holds a line's price and taxed flag as two unvalidated strings, both null until set.
 */
namespace QuickBooksApp.meldevex.model
{
    public class PurchaseItem
    {
        private string itemPrice_key, isTaxed_key;
        public string itemPrice { get => itemPrice_key; set => itemPrice_key = value; }
        public string isTaxed { get => isTaxed_key; set => isTaxed_key = value; }

    }
}
