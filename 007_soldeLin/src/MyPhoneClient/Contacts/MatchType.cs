/*
 * Enumerates match kinds, from Full through StartsWith and Substring to None.
 */
namespace _soldeLin.MyPhoneClient.Contacts
{
    public enum MatchType
    {
        Full,
        StartsWith,
        Substring,
        None
    }
}
