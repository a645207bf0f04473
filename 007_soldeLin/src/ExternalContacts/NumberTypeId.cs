/*
 * Seven number kinds, numbered zero to six, with Undefined last.
 */
namespace _soldeLin.ExternalContacts
{
    public enum NumberTypeId
    {
        Number,
        ContactData0,
        ContactData1,
        ContactData2,
        ContactData3,
        ContactData4,
        Undefined
    }
}
