/*
 * Stores one user account's values as strings behind simple get/set properties, with no validation
 * or conversion performed here. Every value is null until assigned.
 */
namespace QuickBooksApp.meldevex.model
{
    public class User
    {
        private string id_key, containerName_key, name_key, fullname_key, pwd_key, pin_key, emailAddr_key, userType_key, active_key, roleIdList_key, permissionIdList_key;
        public string id { get => id_key; set => id_key = value; }
        public string containerName { get => containerName_key; set => containerName_key = value; }
        public string name { get => name_key; set => name_key = value; }
        public string fullname { get => fullname_key; set => fullname_key = value; }
        public string pwd { get => pwd_key; set => pwd_key = value; }
        public string pin { get => pin_key; set => pin_key = value; }
        public string emailAddr { get => emailAddr_key; set => emailAddr_key = value; }
        public string userType { get => userType_key; set => userType_key = value; }
        /// <summary>
        /// The active flag is text, not a bool, so callers must compare or parse it.
        /// </summary>
        public string active { get => active_key; set => active_key = value; }
        /// <summary>
        /// Role and permission lists are each held as a single string, so splitting them into ids
        /// is left to the caller. The separator is not defined here.
        /// </summary>
        public string roleIdList { get => roleIdList_key; set => roleIdList_key = value; }
        public string permissionIdList { get => permissionIdList_key; set => permissionIdList_key = value; }


    }
}
