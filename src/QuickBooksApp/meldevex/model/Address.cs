/*
 * Carries one address record as a bag of string values with no constructor logic, defaults or
 * checks. Every property is a direct pass-through to the private field of the same stem. Because
 * all values, including flags, sequence numbers and timestamps, are strings, callers must do any
 * parsing and must expect null for anything not yet assigned.
 */
namespace QuickBooksApp.meldevex.model
{
    public class Address
    {
        /// <summary>
        /// All backing fields are declared together and left unset, so a new instance starts with
        /// every one of them null.
        /// </summary>
        private string id_key, acctId_key, objId_key, objType_key, addrAcctId_key, rev_key, seq_key, addressType_key, isActive_key, company_key,
            name_key, addr1_key, addr2_key, city_key, street_key, zipCode_key, countryCode_key, carrier_key, carrMethod_key, contactId_key, territory_key,
            rep_key, meta_key, notes_key, comments_key, createdTime_key, modifiedTime_key;

        public string id { get => id_key; set => id_key = value; }
        public string acctId { get => acctId_key; set => acctId_key = value; }
        public string objId { get => objId_key; set => objId_key = value; }
        public string objType { get => objType_key; set => objType_key = value; }
        public string addrAcctId { get => addrAcctId_key; set => addrAcctId_key = value; }
        public string rev { get => rev_key; set => rev_key = value; }
        /// <summary>
        /// Revision and sequence are text, so ordering them with string comparison is character by
        /// character, and "10" sorts before "9".
        /// </summary>
        public string seq { get => seq_key; set => seq_key = value; }
        public string addressType { get => addressType_key; set => addressType_key = value; }
        /// <summary>
        /// The active flag is a string rather than a bool, so a true or false test means comparing
        /// or parsing its text.
        /// </summary>
        public string isActive { get => isActive_key; set => isActive_key = value; }
        public string company { get => company_key; set => company_key = value; }
        public string name { get => name_key; set => name_key = value; }
        public string addr1 { get => addr1_key; set => addr1_key = value; }
        public string addr2 { get => addr2_key; set => addr2_key = value; }
        public string city { get => city_key; set => city_key = value; }
        public string street { get => street_key; set => street_key = value; }
        public string zipCode { get => zipCode_key; set => zipCode_key = value; }
        public string countryCode { get => countryCode_key; set => countryCode_key = value; }
        public string carrier { get => carrier_key; set => carrier_key = value; }
        public string carrMethod { get => carrMethod_key; set => carrMethod_key = value; }
        public string contactId { get => contactId_key; set => contactId_key = value; }
        public string territory { get => territory_key; set => territory_key = value; }
        public string rep { get => rep_key; set => rep_key = value; }
        public string meta { get => meta_key; set => meta_key = value; }
        public string notes { get => notes_key; set => notes_key = value; }
        public string comments { get => comments_key; set => comments_key = value; }
        public string createdTime { get => createdTime_key; set => createdTime_key = value; }
        public string modifiedTime { get => modifiedTime_key; set => modifiedTime_key = value; }

    }
}
