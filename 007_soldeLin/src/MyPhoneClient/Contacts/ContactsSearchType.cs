namespace _soldeLin.MyPhoneClient.Contacts
{
    /// <summary>
    /// Which fields of a contact a lookup (RequestLookupContact.SearchBy) compares with its text.
    /// </summary>
    public enum ContactsSearchType
    {
        /// <summary>
        /// Names, company, e-mail and numbers.
        /// </summary>
        ALL = 0,

        /// <summary>
        /// The numbers only.
        /// </summary>
        PHONENUMBERS = 1
    }
}
