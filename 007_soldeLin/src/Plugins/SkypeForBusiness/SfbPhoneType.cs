/*
 * Enumerates the phone number kinds: work, mobile, home and other.
 */
namespace _soldeLin.Plugins.SkypeForBusiness
{
    enum SfbPhoneType
    {
        WorkPhone,
        MobilePhone,
        HomePhone,
        OtherPhone
    }
}
