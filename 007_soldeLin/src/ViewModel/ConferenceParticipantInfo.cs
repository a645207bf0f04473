/*
 * Holds one contact as a conference participant: names, company, email, several phone numbers,
 * contact type, participation state and flags marking which number is chosen. Most setters return
 * early on an equal value and otherwise raise PropertyChanged, also notifying the computed names
 * that depend on them. Constructors build it from a Contact, a PhoneBookContact, a number with a
 * participation flag, a contact type, or, through CreateByEmail, an email alone. The two
 * contact-based constructors finish by calling GetParticipantNumber. That method picks the first
 * non-empty number in a fixed priority and sets the matching selection flag.
 */
using System;
using ExternalContacts;
using MyPhone.Notifications;
using _soldeLin.ViewModel;
using _soldeLin.Interfaces;

namespace _soldeLin.ViewModel
{
    public class ConferenceParticipantInfo : BaseNotifyPropertyChanged,
        INamedContactData, IContactNecessaryFields, IHasContactTypeVM
    {
        /// <summary>
        /// The values are separate bits, so Contains and Starts can be combined as 0x03, while None
        /// means neither bit is set.
        /// </summary>
        public enum MetricMask
        {
            None = 0x00,
            Contains = 0x01,
            Starts = 0x02
        }

        #region fields

        private string _firstName;
        private string _lastName;
        private int _id;
        private string _participantNumber;
        private string _extensionNumber;
        private string _number;
        private string _email;
        private string _company;
        private bool _isParticipating;
        /// <summary>
        /// _contactType is the raw phone-book type and _contactTypeVm its view-model wrapper; the
        /// PhoneBookContactType setter keeps the second derived from the first.
        /// </summary>
        private MyPhone.Notifications.ContactType _contactType;
        private MyPhone.Notifications.ConferenceParticipantStatus _confParticipantStatus;
        private bool _isExtensionSelected;
        private bool _isMobileSelected;
        private bool _isMobile2Selected;
        private bool _isHomeSelected;
        private bool _isHome2Selected;
        private MetricMask _searchContactsMetric;
        private ContactTypeVM _contactTypeVm;
        /// <summary>
        /// The secondary numbers start as empty strings rather than null, whereas _number,
        /// _extensionNumber, the names and the email start null.
        /// </summary>
        private string _mobile2 = string.Empty;
        private string _home = string.Empty;
        private string _home2 = string.Empty;
        private string _business = string.Empty;
        private string _business2 = string.Empty;

        #endregion

        #region #ctors

        /// <summary>
        /// Used only by CreateByEmail, whose object initializer then sets Email and
        /// IsParticipating.
        /// </summary>
        private ConferenceParticipantInfo()
        {
            IsBusiness2Selected = false;
            IsBusinessSelected = false;
        }

        /// <summary>
        /// Copies a Contact by assigning through the property setters, so each assignment raises
        /// its change notification. The numbered address slots 0 to 5 map to Mobile2, Home, Home2,
        /// Business, Business2 and Email in that order. Id and ContactType are read with .Value, so
        /// the contact must have both set, or Nullable throws InvalidOperationException.
        /// </summary>
        public ConferenceParticipantInfo(Contact contact)
        {
            IsBusiness2Selected = false;
            IsBusinessSelected = false;
            ID = contact.Id.Value;
            Company = contact.Company;
            FirstName = contact.FirstName;
            LastName = contact.LastName;
            PhoneBookContactType = contact.ContactType.Value;
            ExtensionNumber = contact.ExtensionNumber;
            Number = contact.Number;
            Mobile2 = contact.AddressNumberOrData0;
            Home = contact.AddressNumberOrData1;
            Home2 = contact.AddressNumberOrData2;
            Business = contact.AddressNumberOrData3;
            Business2 = contact.AddressNumberOrData4;
            Email = contact.AddressNumberOrData5;
            // Runs last, after every number is assigned, because it chooses among them and sets
            // the matching selection flag.
            ParticipantNumber = GetParticipantNumber();
        }

        /// <summary>
        /// Leaves names, contact type and the other numbers unset, and ParticipantNumber stays null
        /// here.
        /// </summary>
        public ConferenceParticipantInfo(string number, bool isParticipating)
        {
            IsBusiness2Selected = false;
            IsBusinessSelected = false;
            Number = number;
            IsParticipating = isParticipating;
        }

        public ConferenceParticipantInfo(ContactTypeVM type)
        {
            ContactType = type;
            IsBusiness2Selected = false;
            IsBusinessSelected = false;
        }

        /// <summary>
        /// Unlike the Contact constructor, this one sets _contactType directly from the view
        /// model's MyPhoneBookType instead of through PhoneBookContactType. That keeps the setter's
        /// rebuild of ContactType from running and replacing the ContactType assigned just above.
        /// </summary>
        public ConferenceParticipantInfo(PhoneBookContact pb)
        {
            ID = pb.ID;
            Company = pb.CompanyName;
            FirstName = pb.FirstName;
            LastName = pb.LastName;
            ContactType = pb.ContactType;
            _contactType = pb.ContactType.MyPhoneBookType;
            ExtensionNumber = pb.ExtensionNumber;
            Number = pb.Number;
            Mobile2 = pb.Mobile2;
            Home = pb.Home;
            Home2 = pb.Home2;
            Business = pb.Business;
            Business2 = pb.Business2;
            Email = pb.Email;
            ParticipantNumber = GetParticipantNumber();
        }

        /// <summary>
        /// Creates an email-only participant marked as participating; no participant number is
        /// computed, so ParticipantNumber stays null.
        /// </summary>
        public static ConferenceParticipantInfo CreateByEmail(string email)
        {
            return new ConferenceParticipantInfo { Email = email, IsParticipating = true };
        }
        #endregion

        #region properties
        /// <summary>
        /// Starts as None, the zero value; as with the other notifying setters, an equal value
        /// returns before any notification.
        /// </summary>
        public MetricMask SearchContactsMetric
        {
            get
            {
                return _searchContactsMetric;
            }
            set
            {
                if (_searchContactsMetric == value)
                {
                    return;
                }

                _searchContactsMetric = value;
                OnPropertyChanged("SearchContactsMetric");
            }
        }

        /// <summary>
        /// Trim removes the joining space when a name is missing: FirstName "Ann" with LastName
        /// null gives "Ann", and both null give an empty string.
        /// </summary>
        public string FullName
        {
            get
            {
                return ((FirstName + " " + LastName).Trim());
            }
        }

        /// <summary>
        /// Same rule with the last name first, so "Ann" and "Lee" give "Lee Ann".
        /// </summary>
        public string FullNameReverse
        {
            get
            {
                return ((LastName + " " + FirstName).Trim());
            }
        }

        /// <summary>
        /// GetParticipantNumber only ever sets one of these flags to true and never resets the
        /// others, so a repeated call can leave more than one flag set.
        /// </summary>
        public bool IsExtensionSelected
        {
            get
            {
                return _isExtensionSelected;
            }
            set
            {
                if (value == _isExtensionSelected)
                {
                    return;
                }

                _isExtensionSelected = value;
                OnPropertyChanged("IsExtensionSelected");
            }
        }

        public bool IsMobileSelected
        {
            get
            {
                return _isMobileSelected;
            }
            set
            {
                if (value == _isMobileSelected)
                {
                    return;
                }

                _isMobileSelected = value;
                OnPropertyChanged("IsMobileSelected");
            }
        }

        public bool IsMobile2Selected
        {
            get
            {
                return _isMobile2Selected;
            }
            set
            {
                if (value == _isMobile2Selected)
                {
                    return;
                }

                _isMobile2Selected = value;
                OnPropertyChanged("IsMobile2Selected");
            }
        }

        public bool IsHomeSelected
        {
            get
            {
                return _isHomeSelected;
            }
            set
            {
                if (value == _isHomeSelected)
                {
                    return;
                }

                _isHomeSelected = value;
                OnPropertyChanged("IsHomeSelected");
            }
        }

        public bool IsHome2Selected
        {
            get
            {
                return _isHome2Selected;
            }
            set
            {
                if (value == _isHome2Selected)
                {
                    return;
                }

                _isHome2Selected = value;
                OnPropertyChanged("IsHome2Selected");
            }
        }

        /// <summary>
        /// Unlike the other selection flags, these two are auto-properties and raise no change
        /// notification.
        /// </summary>
        public bool IsBusinessSelected { get; set; }

        public bool IsBusiness2Selected { get; set; }

        public string Mobile2
        {
            get
            {
                return _mobile2;
            }
            set
            {
                if (value == _mobile2)
                {
                    return;
                }

                _mobile2 = value;
                OnPropertyChanged("Mobile2");
            }
        }

        /// <summary>
        /// Company and CompanyName are two names for the same _company field, and either setter
        /// raises notifications for both, so bindings to either name refresh.
        /// </summary>
        public string Company
        {
            get
            {
                return _company;
            }
            set
            {
                if (value == _company)
                {
                    return;
                }

                _company = value;
                OnPropertyChanged("Company");
                OnPropertyChanged("CompanyName");
            }
        }

        public string CompanyName
        {
            get
            {
                return _company;
            }
            set
            {
                if (value == _company)
                {
                    return;
                }

                _company = value;
                OnPropertyChanged("Company");
                OnPropertyChanged("CompanyName");
            }
        }

        public string Home
        {
            get
            {
                return _home;
            }
            set
            {
                if (value == _home)
                {
                    return;
                }

                _home = value;
                OnPropertyChanged("Home");
            }
        }

        public string Home2
        {
            get
            {
                return _home2;
            }
            set
            {
                if (value == _home2)
                {
                    return;
                }

                _home2 = value;
                OnPropertyChanged("Home2");
            }
        }

        public string Business
        {
            get
            {
                return _business;
            }
            set
            {
                if (value == _business)
                {
                    return;
                }

                _business = value;
                OnPropertyChanged("Business");
            }
        }

        public string Business2
        {
            get
            {
                return _business2;
            }
            set
            {
                if (value == _business2)
                {
                    return;
                }

                _business2 = value;
                OnPropertyChanged("Business2");
            }
        }

        /// <summary>
        /// Plain auto-properties: no constructor here fills them, and they raise no change
        /// notification.
        /// </summary>
        public string Other { get; set; }
        public string BusinessFax { get; set; }
        public string HomeFax { get; set; }
        public string Pager { get; set; }
        public int ID
        {
            get
            {
                return _id;
            }
            set
            {
                if (value == _id)
                {
                    return;
                }

                _id = value;
                OnPropertyChanged("ID");
            }
        }

        public string ExternalContactId { get; set; }

        /// <summary>
        /// Also notifies the three derived name properties, since each is computed from FirstName
        /// on every read.
        /// </summary>
        public string FirstName
        {
            get
            {
                return _firstName;
            }
            set
            {
                if (value == _firstName)
                {
                    return;
                }

                _firstName = value;
                OnPropertyChanged("FirstName");
                OnPropertyChanged("FullName");
                OnPropertyChanged("FullNameOrCompany");
                OnPropertyChanged("FullNameOrCompanyOrEmail");
            }
        }

        public string LastName
        {
            get
            {
                return _lastName;
            }
            set
            {
                if (value == _lastName)
                {
                    return;
                }

                _lastName = value;
                OnPropertyChanged("LastName");
                OnPropertyChanged("FullName");
                OnPropertyChanged("FullNameOrCompany");
                OnPropertyChanged("FullNameOrCompanyOrEmail");
            }
        }

        /// <summary>
        /// Falls back to CompanyName only when FullName is empty and never returns null: Ann and
        /// Lee give "Ann Lee", no names with company "Acme" give "Acme", and nothing at all gives
        /// an empty string.
        /// </summary>
        public string FullNameOrCompany
        {
            get
            {
                return(string.IsNullOrEmpty(FullName) ? CompanyName : FullName) ?? string.Empty;
            }
        }

        /// <summary>
        /// Email is used only when both names and the company are all empty.
        /// </summary>
        public string FullNameOrCompanyOrEmail
        {
            get
            {
                if (FullNameOrCompany.Length > 0)
                {
                    return FullNameOrCompany;
                }
                else
                {
                    return _email ?? String.Empty;
                }
            }
        }

        public string ExtensionNumber
        {
            get
            {
                return _extensionNumber;
            }
            set
            {
                if (value == _extensionNumber)
                {
                    return;
                }

                _extensionNumber = value;
                OnPropertyChanged("ExtensionNumber");
            }
        }
        public string Number
        {
            get
            {
                return _number;
            }
            set
            {
                if (value == _number)
                {
                    return;
                }

                _number = value;
                OnPropertyChanged("Number");
            }
        }
        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                if (value == _email)
                {
                    return;
                }

                _email = value;
                OnPropertyChanged("Email");
            }
        }

        public MyPhone.Notifications.ConferenceParticipantStatus ParticipantStatus
        {
            get
            {
                return _confParticipantStatus;
            }
            set
            {
                if (value == _confParticipantStatus)
                {
                    return;
                }

                _confParticipantStatus = value;
                OnPropertyChanged("ParticipantStatus");
            }
        }

        /// <summary>
        /// Set true by CreateByEmail and from the flag passed to the number constructor; the other
        /// constructors leave it false.
        /// </summary>
        public bool IsParticipating
        {
            get
            {
                return _isParticipating;
            }
            set
            {
                if (value == _isParticipating)
                {
                    return;
                }

                _isParticipating = value;
                OnPropertyChanged("IsParticipating");
            }
        }

        /// <summary>
        /// Setting a new type also rebuilds ContactType from it, keeping the view-model type in
        /// step; an equal value returns early and leaves ContactType untouched.
        /// </summary>
        public ContactType PhoneBookContactType
        {
            get
            {
                return _contactType;
            }
            set
            {
                if (value == _contactType)
                {
                    return;
                }

                _contactType = value;
                OnPropertyChanged("PhoneBookContactType");
                ContactType = new ContactTypeVM(value);
            }
        }

        /// <summary>
        /// Equality is checked by Type and MyPhoneBookType, not by reference: a new ContactTypeVM
        /// with the same two values is ignored and the old instance kept.
        /// </summary>
        public ContactTypeVM ContactType
        {
            get
            {
                return _contactTypeVm;
            }
            set
            {
                if (value.Type == _contactTypeVm.Type && value.MyPhoneBookType == _contactTypeVm.MyPhoneBookType)
                {
                    return;
                }

                _contactTypeVm = value;
                OnPropertyChanged("ContactType");
            }
        }

        /// <summary>
        /// Holds the chosen number. The Contact and PhoneBookContact constructors fill it from
        /// GetParticipantNumber, and the other constructors leave it null.
        /// </summary>
        public string ParticipantNumber
        {
            get
            {
                return _participantNumber;
            }
            set
            {
                if (value == _participantNumber)
                {
                    return;
                }

                _participantNumber = value;
                OnPropertyChanged("ParticipantNumber");
            }
        }
        #endregion

        #region OtherFunctions

        /// <summary>
        /// Returns the first non-empty number in the order extension, Number, Mobile2, Home, Home2,
        /// Business, Business2, and sets the matching selection flag. For example, with no
        /// extension and Number "555" it sets IsMobileSelected and returns "555". When all are
        /// empty it returns an empty string and sets no flag. It does not assign ParticipantNumber
        /// itself.
        /// </summary>
        public string GetParticipantNumber()
        {
            if (!string.IsNullOrEmpty(ExtensionNumber))
            {
                IsExtensionSelected = true;
                return ExtensionNumber;
            }
            if (!string.IsNullOrEmpty(Number))
            {
                // Number counts as the mobile choice, so its flag is IsMobileSelected.
                IsMobileSelected = true;
                return Number;
            }
            if (!string.IsNullOrEmpty(Mobile2))
            {
                IsMobile2Selected = true;
                return Mobile2;
            }

            if (!string.IsNullOrEmpty(Home))
            {
                IsHomeSelected = true;
                return Home;
            }
            if (!string.IsNullOrEmpty(Home2))
            {
                IsHome2Selected = true;
                return Home2;
            }
            if (!string.IsNullOrEmpty(Business))
            {
                IsBusinessSelected = true;
                return Business;
            }

            if (!string.IsNullOrEmpty(Business2))
            {
                IsBusiness2Selected = true;
                return Business2;
            }

            return string.Empty;
        }

        #endregion
    }
}
