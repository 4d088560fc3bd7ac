/*
 * Stores one customer's identity, contact and address details as strings. Each property simply
 * gets or sets its matching private field with no checks, and unset values read as null.
 */
namespace QuickBooksApp.meldevex.model
{
    public class Customer
    {
        private string id_key, num_key, contractNum_key, taxRate_key, company_key, name_key, addr1_key, addr2_key, city_key, street_key,
            zipcode_key, countryCode_key, notes_key, phone_key, labelDefId_key, refNum_key, email_key;

        public string id { get => id_key; set => id_key = value; }
        public string num { get => num_key; set => num_key = value; }
        public string contractNum { get => contractNum_key; set => contractNum_key = value; }
        /// <summary>
        /// The tax rate is kept as text, so arithmetic requires parsing it first, and a null or
        /// non-numeric value is not caught here.
        /// </summary>
        public string taxRate { get => taxRate_key; set => taxRate_key = value; }
        public string company { get => company_key; set => company_key = value; }
        public string name { get => name_key; set => name_key = value; }
        public string addr1 { get => addr1_key; set => addr1_key = value; }
        public string addr2 { get => addr2_key; set => addr2_key = value; }
        public string city { get => city_key; set => city_key = value; }
        public string street { get => street_key; set => street_key = value; }
        /// <summary>
        /// Spelled zipcode here but zipCode on Address, so code copying values between the two
        /// classes must map the names by hand.
        /// </summary>
        public string zipcode { get => zipcode_key; set => zipcode_key = value; }
        public string countryCode { get => countryCode_key; set => countryCode_key = value; }
        public string notes { get => notes_key; set => notes_key = value; }
        public string phone { get => phone_key; set => phone_key = value; }
        public string labelDefId { get => labelDefId_key; set => labelDefId_key = value; }
        public string refNum { get => refNum_key; set => refNum_key = value; }
        public string email { get => email_key; set => email_key = value; }

    }
}
