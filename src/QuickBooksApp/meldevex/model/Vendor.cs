namespace QuickBooksApp.meldevex.model
{
    /// <summary>
    /// Vendor record held as text. Its property list is the field list asked of DaltaVio.
    /// </summary>
    public class Vendor
    {
        private string id_key, name_key;

        public string id { get => id_key; set => id_key = value; }
        public string name { get => name_key; set => name_key = value; }
    }
}
