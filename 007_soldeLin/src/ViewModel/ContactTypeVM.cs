using ExternalContacts;
using MyPhone.Notifications;

namespace _soldeLin.ViewModel
{
    /// <summary>
    /// Where a contact comes from: the phone system's books (with its book type) or an external
    /// provider. A value: two instances with the same types are equal.
    /// </summary>
    public struct ContactTypeVM
    {
        public ContactTypeVM(ContactType myPhoneBookType)
        {
            Type = ExtendedContactType.MyPhonePhoneBook;
            MyPhoneBookType = myPhoneBookType;
        }

        public ContactTypeVM(ExtendedContactType type)
        {
            Type = type;
            MyPhoneBookType = ContactType.SimpleNumber;
        }

        public ExtendedContactType Type { get; }

        public ContactType MyPhoneBookType { get; }

        /// <summary>
        /// An extension of the user's own phone system.
        /// </summary>
        public bool IsLocalUser => Type == ExtendedContactType.MyPhonePhoneBook && MyPhoneBookType == ContactType.LocalUser;
    }
}
