/*
 * Models one person who can be invited to a web meeting, with setters that raise change
 * notifications through SetField so bound views refresh. Instances are built from a phone book
 * contact, from a Contact record, or from a bare name and email address, and each path maps names
 * and email in its own way. ContactsExtensions adds two checks: whether a contact has any
 * displayable text and whether a conference participant has any phone number.
 */
using System.Linq.Expressions;
using System.Windows.Media;
using _soldeLin.Helpers.Concurrent;
using _soldeLin.ViewModel;
using MyPhone.Notifications;
using ExternalContacts;

namespace _soldeLin.Model
{
    public class WebMeetingParticipantInfo : ViewModelBase, IWebMeetingParticipantInfo
    {
        private int _id;
        private string _fullName;
        private string _fullNameReverse;
        private string _email;

        /// <summary>
        /// Starts empty rather than null; only the Contact constructor assigns it.
        /// </summary>
        private string _extensionNumber = string.Empty;
        private bool _isParticipating;
        private ContactType _contactType;
        private string _particpantKey;
        private ImageSource _contactTypeImage;

        /// <summary>
        /// Values for SearchWebParticipantMetric; nothing else in this class reads them.
        /// </summary>
        public enum MetricMask
        {
            None,
            Contains,
            Starts,
        }
        private MetricMask _searchWebParticipantMetric;
        private ContactTypeVM _contactTypeVm;

        public MetricMask SearchWebParticipantMetric
        {
            get { return _searchWebParticipantMetric; }
            set { SetField(ref _searchWebParticipantMetric, value, () => SearchWebParticipantMetric); }
        }
        
        public WebMeetingParticipantInfo()
        {
        }

        #region implementation of IWebMeetingParticipantInfo

        public int ID
        {
            get { return _id; }
            set { SetField(ref _id, value, () => ID); }
        }       

        public string FullName
        {
            get { return _fullName; }
            set { SetField(ref _fullName, value, () => FullName); }
        }

        public string FullNameReverse
        {
            get { return _fullNameReverse; }
            set { SetField(ref _fullNameReverse, value, () => FullNameReverse); }
        }

        public string Email
        {
            get { return _email; }
            set { SetField(ref _email, value, () => Email); }
        }

        public string ExtensionNumber
        {
            get { return _extensionNumber; }
            set { SetField(ref _extensionNumber, value, () => ExtensionNumber); }
        }

        public string ParticipantKey
        {
            get { return _particpantKey; }
            set { SetField(ref _particpantKey, value, () => ParticipantKey); }
        }

        public bool IsParticipating
        {
            get { return _isParticipating; }
            set { SetField(ref _isParticipating, value, () => IsParticipating); }
        }

        public ContactType PhoneBookContactType
        {
            get { return _contactType; }
            set
            {
                SetField(ref _contactType, value, () => PhoneBookContactType);
                // Runs even when SetField saw no change, so every assignment builds a fresh
                // ContactTypeVM and raises ContactType's change notice.
                ContactType = new ContactTypeVM(value);
            }
        }

        public ContactTypeVM ContactType
        {
            get { return _contactTypeVm; }
            // Raises the notification on every assignment, unlike the SetField-based properties.
            set { _contactTypeVm = value; OnPropertyChanged("ContactType"); }
        }

        public ImageSource PhoneBookContactTypeImage
        {
            get { return _contactTypeImage; }
            set { SetField(ref _contactTypeImage, value, () => PhoneBookContactTypeImage); }
        }

        /// <summary>
        /// Leaves ExtensionNumber empty, because this mapping takes no extension from the phone
        /// book contact.
        /// </summary>
        public WebMeetingParticipantInfo(PhoneBookContact contact)
        {
            ID = contact.ID;
            PhoneBookContactType = contact.PhoneBookContactType;
            // A non-personal entry with no first or last name but a company name shows the company
            // name in both name fields; otherwise the contact's own full-name forms are copied.
            if (contact.PhoneBookContactType != MyPhone.Notifications.ContactType.PersonalPhonebook && string.IsNullOrEmpty(contact.FirstName) && string.IsNullOrEmpty(contact.LastName) && !string.IsNullOrEmpty(contact.CompanyName))
            {
                FullName = contact.CompanyName;
                FullNameReverse = contact.CompanyName;
            }
            else
            {
                FullName = contact.FullName;
                FullNameReverse = contact.FullNameReverse;
            }
            Email = contact.Email;
        }

        public WebMeetingParticipantInfo(Contact contact)
        {
            ID = contact.Id.Value;
            PhoneBookContactType = contact.ContactType.Value;
            // Trim drops the separator when a name part is missing: FirstName "Ann" with an empty
            // LastName gives "Ann " and then "Ann"; both parts empty give an empty string.
            FullName = (contact.FirstName + " " + contact.LastName).Trim();
            FullNameReverse = (contact.LastName + " " + contact.FirstName).Trim();
            ExtensionNumber = contact.ExtensionNumber;
            // Email comes from AddressNumberOrData5 in this mapping.
            Email = contact.AddressNumberOrData5;
        }

        /// <summary>
        /// ID stays 0, PhoneBookContactType keeps its default, and ContactType stays null because
        /// only the PhoneBookContactType setter creates it.
        /// </summary>
        public WebMeetingParticipantInfo(string fullName, string email)
        {
            FullName = fullName;
            Email = email;
        }

        #endregion
    }

    public static class ContactsExtensions
    {
        /// <summary>
        /// True when at least one of first name, last name, company name or email is non-empty; a
        /// contact with only phone numbers returns false.
        /// </summary>
        public static bool CanBeShown(this IContactNecessaryFields contact)
        {
            return !string.IsNullOrEmpty(contact.FirstName) || !string.IsNullOrEmpty(contact.LastName) || !string.IsNullOrEmpty(contact.CompanyName) || !string.IsNullOrEmpty(contact.Email);
        }

        public static bool HasAnyNumber(this ConferenceParticipantInfo contact)
        {
            // True when any of the seven listed number fields is non-empty; all null or empty
            // gives false.
            return !string.IsNullOrEmpty(contact.Number) || !string.IsNullOrEmpty(contact.ExtensionNumber) || !string.IsNullOrEmpty(contact.Business) || !string.IsNullOrEmpty(contact.Business2) || !string.IsNullOrEmpty(contact.Home) || !string.IsNullOrEmpty(contact.Home2) || !string.IsNullOrEmpty(contact.Mobile2);
        }
    }
}
