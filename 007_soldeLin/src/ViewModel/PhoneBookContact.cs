/*
 * Holds one phone-book entry for display and dialling. The server-contact constructor copies the
 * numbered address slots into named properties, the extension constructor chains to the typed one
 * and can turn the entry into a bridge extension, and the parameterless one starts as a plain
 * number. Setting PhoneBookContactType always rebuilds ContactType so the two stay in step. Names,
 * the dial number and the Is…Number flags are computed on each read from the current fields, so
 * changing a field changes them at once.
 */
using System;
using ExternalContacts;
using MyPhone.Notifications;
using _soldeLin.Interfaces;
using BookType = MyPhone.Notifications.ContactType;

namespace _soldeLin.ViewModel
{
    /// <summary>
    /// One phone-book entry as the views show it: a server contact (its numbered address slots
    /// 0 to 9 are Mobile2, Home, Home2, Business, Business2, Email, Other, BusinessFax, HomeFax and
    /// Pager), an extension, or a number built locally.
    /// </summary>
    public class PhoneBookContact : BaseNotifyPropertyChanged, INamedContactData, IHasContactTypeVM
    {
        /// <summary>
        /// How a search text matched the entry; the bits are or-ed over its fields.
        /// </summary>
        [Flags]
        public enum MetricMask
        {
            /// <summary>
            /// Values are separate bits so they can be combined: a StartsWith on the first name
            /// or-ed with a Contains on the company gives 0x06.
            /// </summary>
            None = 0x00,
            DirectHit = 0x01,
            StartsWith = 0x02,
            Contains = 0x04
        }

        private string _fullName;
        private string _ownNumber;
        /// <summary>
        /// The parameterless constructor builds ContactType from this default directly, because it
        /// never goes through the PhoneBookContactType setter.
        /// </summary>
        private BookType _contactType = BookType.SimpleNumber;

        public PhoneBookContact()
        {
            ContactType = new ContactTypeVM(_contactType);
        }

        public PhoneBookContact(Contact contact)
        {
            // A contact without an id becomes 0 and one without a type becomes SimpleNumber.
            ID = contact.Id ?? 0;
            FirstName = contact.FirstName;
            LastName = contact.LastName;
            CompanyName = contact.Company;
            Number = contact.Number;
            ExtensionNumber = contact.ExtensionNumber;
            PhoneBookContactType = contact.ContactType ?? BookType.SimpleNumber;
            // Slot 0 is Mobile2; the main mobile number comes from Number, not from a slot.
            Mobile2 = contact.AddressNumberOrData0;
            Home = contact.AddressNumberOrData1;
            Home2 = contact.AddressNumberOrData2;
            Business = contact.AddressNumberOrData3;
            Business2 = contact.AddressNumberOrData4;
            Email = contact.AddressNumberOrData5;
            Other = contact.AddressNumberOrData6;
            BusinessFax = contact.AddressNumberOrData7;
            HomeFax = contact.AddressNumberOrData8;
            Pager = contact.AddressNumberOrData9;
        }

        /// <summary>
        /// An extension of this or of a bridged phone system (bridgeNumber set).
        /// </summary>
        public PhoneBookContact(int id, string firstName, string lastName, string mobile, string number, string extensionNumber, string bridgeNumber)
            : this(id, firstName, lastName, mobile, number, extensionNumber, BookType.LocalUser)
        {
            // The chained constructor has already set LocalUser; a non-empty bridge number
            // switches the type to BridgeExtension through the setter, which also rebuilds
            // ContactType.
            BridgeNumber = bridgeNumber;
            if (!string.IsNullOrEmpty(bridgeNumber))
                PhoneBookContactType = BookType.BridgeExtension;
        }

        public PhoneBookContact(int id, string firstName, string lastName, string mobile, string number, string extensionNumber, BookType type)
        {
            ID = id;
            FirstName = firstName;
            LastName = lastName;
            Mobile2 = mobile;
            Number = number;
            ExtensionNumber = extensionNumber;
            // Going through the setter keeps ContactType matching the given type.
            PhoneBookContactType = type;
        }

        public int ID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string CompanyName { get; set; }
        public string Email { get; set; }
        public string Number { get; set; }
        public string ExtensionNumber { get; set; }
        public string Mobile2 { get; set; }
        public string Home { get; set; }
        public string Home2 { get; set; }
        public string Business { get; set; }
        public string Business2 { get; set; }
        public string Other { get; set; }
        public string BusinessFax { get; set; }
        public string HomeFax { get; set; }
        public string Pager { get; set; }
        public string ExternalContactId => ID.ToString();

        /// <summary>
        /// Number of the bridged phone system the extension belongs to; null for local entries.
        /// </summary>
        public string BridgeNumber { get; set; }
        /// <summary>
        /// An entry typed BridgeExtension counts as remote even when BridgeNumber is empty, as a
        /// server contact of that type would be.
        /// </summary>
        public bool IsRemoteBridgeContact => !string.IsNullOrEmpty(BridgeNumber) || PhoneBookContactType == BookType.BridgeExtension;
        public string OriginalExtensionNumber => ExtensionNumber;

        public bool IsVoiceMail { get; set; }

        public BookType PhoneBookContactType
        {
            get { return _contactType; }
            set
            {
                _contactType = value;
                // A new ContactTypeVM on every set keeps it from lagging; assigning ContactType
                // directly leaves _contactType unchanged.
                ContactType = new ContactTypeVM(value);
            }
        }

        public ContactTypeVM ContactType { get; set; }

        /// <summary>
        /// First and last name; a name set here (an external contact's display name) wins.
        /// </summary>
        public string FullName
        {
            // Concatenating null gives an empty string, so FirstName null and LastName "Smith"
            // yields "Smith", and both null yield "", which makes FullNameOrCompany fall back to
            // CompanyName.
            get { return _fullName ?? ((FirstName + " " + LastName).Trim()); }
            set { _fullName = value; }
        }

        /// <summary>
        /// An assigned full name is returned as is here too; only the computed form is reversed.
        /// </summary>
        public string FullNameReverse => _fullName ?? ((LastName + " " + FirstName).Trim());

        public string FullNameOrCompany => string.IsNullOrEmpty(FullName) ? CompanyName : FullName;

        // the numbered address slots of the server contact
        public string ContactData0 => Mobile2;
        public string ContactData1 => Home;
        public string ContactData2 => Home2;
        public string ContactData3 => Business;
        public string ContactData4 => Business2;
        public string ContactData5 => Email;
        public string ContactData6 => Other;
        public string ContactData7 => BusinessFax;
        public string ContactData8 => HomeFax;
        public string ContactData9 => Pager;

        public string SanitizedNumber => Number.SanitizeNumberContact();
        public string SanitizedMobile2 => Mobile2.SanitizeNumberContact();
        public string SanitizedHome => Home.SanitizeNumberContact();
        public string SanitizedHome2 => Home2.SanitizeNumberContact();
        public string SanitizedBusiness => Business.SanitizeNumberContact();
        public string SanitizedBusiness2 => Business2.SanitizeNumberContact();

        /// <summary>
        /// The number this entry is dialled on: the one set, else the extension, else the first
        /// number it has.
        /// </summary>
        public string OwnNumber
        {
            get
            {
                // Example: no extension, Number empty, Mobile2 "200" gives "200". Email, Other,
                // the faxes and Pager are never chosen, and with every candidate empty the result
                // is null.
                return _ownNumber ?? FirstNotEmpty(ExtensionNumber, Number, Mobile2, Home, Home2, Business, Business2);
            }
            set { _ownNumber = value; }
        }

        /// <summary>
        /// Each flag compares its field with OwnNumber by value, so when ExtensionNumber and Number
        /// are both "100" both flags read true.
        /// </summary>
        public bool IsExtensionNumber => IsOwn(ExtensionNumber);
        public bool IsMobileNumber => IsOwn(Number);
        public bool IsMobile2Number => IsOwn(Mobile2);
        public bool IsHomeNumber => IsOwn(Home);
        public bool IsHome2Number => IsOwn(Home2);
        public bool IsBusinessNumber => IsOwn(Business);
        public bool IsBusiness2Number => IsOwn(Business2);

        private bool IsOwn(string number)
        {
            // The emptiness check stops an empty field from matching an empty OwnNumber that was
            // set explicitly.
            return !string.IsNullOrEmpty(number) && number == OwnNumber;
        }

        private static string FirstNotEmpty(params string[] values)
        {
            foreach (var v in values)
            {
                if (!string.IsNullOrEmpty(v))
                    return v;
            }
            // Returns null rather than an empty string, so OwnNumber reads null for an entry with
            // no number.
            return null;
        }
    }
}
