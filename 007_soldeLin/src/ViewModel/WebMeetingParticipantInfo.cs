/*
 * Bindable participant model, built from one of two contact sources or from a bare name and email.
 * Every setter except ContactType goes through the base class's SetField and passes a lambda that
 * selects the property itself. PhoneBookContactType also rebuilds the ContactTypeVM wrapper. The
 * constructors fill values through the setters, so anything a constructor skips keeps its default:
 * ExtensionNumber is an empty string, the other strings are null, ID is 0 and IsParticipating is
 * false.
 */
using _soldeLin.Helpers.Concurrent;
using _soldeLin.Model;
using MyPhone.Notifications;
using System;
using System.Linq.Expressions;
using _soldeLin.Helpers;
using System.Windows.Media;

namespace _soldeLin.ViewModel
{
    public class WebMeetingParticipantInfo : ViewModelBase, IWebMeetingParticipantInfo
    {
        /// <summary>
        /// Each value is a separate bit, so they combine: Contains | Starts gives 3, and None (0)
        /// has neither bit set.
        /// </summary>
        public enum MetricMask
        {
            None = 0,
            Contains = 0x1,
            Starts = 0x2
        }

        private int _id;
        private String _fullName;
        private String _fullNameReverse;
        private String _email;
        private string _extensionNumber = String.Empty;
        private bool _isParticipating;
        private ContactType _contactType;
        private ImageSource _contactTypeImage;
        private MetricMask _searchWebParticipantMetric;
        private string _particpantKey;
        /// <summary>
        /// Wrapper built from the PhoneBookContactType value; it is replaced only through the
        /// ContactType setter.
        /// </summary>
        private ContactTypeVM _contactTypeVm;

        public MetricMask SearchWebParticipantMetric
        {
            get
            {
                return _searchWebParticipantMetric;
            }
            set
            {
                SetField(ref _searchWebParticipantMetric, value, () => SearchWebParticipantMetric);
            }
        }
        public int ID
        {
            get
            {
                return _id;
            }
            set
            {
                SetField(ref _id, value, () => ID);
            }
        }
        public String FullName
        {
            get
            {
                return _fullName;
            }
            set
            {
                SetField(ref _fullName, value, () => FullName);
            }
        }
        public String FullNameReverse
        {
            get
            {
                return _fullNameReverse;
            }
            set
            {
                SetField(ref _fullNameReverse, value, () => FullNameReverse);
            }
        }
        public String Email
        {
            get
            {
                return _email;
            }
            set
            {
                SetField(ref _email, value, () => Email);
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
                SetField(ref _extensionNumber, value, () => ExtensionNumber);
            }
        }
        public string ParticipantKey
        {
            get
            {
                return _particpantKey;
            }
            set
            {
                SetField(ref _particpantKey, value, () => ParticipantKey);
            }
        }
        public bool IsParticipating
        {
            get
            {
                return _isParticipating;
            }
            set
            {
                SetField(ref _isParticipating, value, () => IsParticipating);
            }
        }

        public ContactType PhoneBookContactType
        {
            get { return _contactType; }
            // Each assignment builds a new ContactTypeVM from the value, even when the value is
            // unchanged, so ContactType is replaced and raises its notification every time.
            set
            {
                SetField(ref _contactType, value, () => PhoneBookContactType);
                ContactType = new ContactTypeVM(value);
            }
        }

        public ContactTypeVM ContactType
        {
            get { return _contactTypeVm; }
            // Unlike the other setters, this one stores the value without comparing it and raises
            // PropertyChanged by a string name on every call.
            set
            {
                _contactTypeVm = value;
                OnPropertyChanged("ContactType");
            }
        }

        public ImageSource PhoneBookContactTypeImage
        {
            get { return _contactTypeImage; }
            set { SetField(ref _contactTypeImage, value, () => PhoneBookContactTypeImage); }
        }


        public WebMeetingParticipantInfo() { }
        public WebMeetingParticipantInfo(PhoneBookContact contact)
        {
            ID = contact.ID;
            PhoneBookContactType = contact.PhoneBookContactType;

            // In an expression inside this class, the simple name ContactType means the
            // ContactTypeVM property, so the enum must be fully qualified here. A contact that is
            // not the local user and has no first or last name but has a company name shows that
            // company name in both name fields. Every other contact takes its own FullName and
            // FullNameReverse.
            if (contact.PhoneBookContactType != MyPhone.Notifications.ContactType.LocalUser && String.IsNullOrEmpty(contact.FirstName) && String.IsNullOrEmpty(contact.LastName) && !String.IsNullOrEmpty(contact.CompanyName))
            {
                FullName = contact.CompanyName;
                FullNameReverse = contact.CompanyName; 
            }
            else
            {
                FullName = contact.FullName;
                FullNameReverse = contact.FullNameReverse;
            }
            // ExtensionNumber keeps its empty-string default for this source.
            Email = contact.Email;
        }

        

        public WebMeetingParticipantInfo(MyPhone.Notifications.Contact contact)
        {
            ID = contact.Id.Value;
            PhoneBookContactType = contact.ContactType.Value;
            // Concatenation treats a null part as an empty string, and Trim drops the spare space:
            // FirstName "Ann" with a null LastName gives "Ann", and two null parts give an empty
            // string.
            FullName = (contact.FirstName + " " + contact.LastName).Trim();
            FullNameReverse = (contact.LastName + " " + contact.FirstName).Trim();
            ExtensionNumber = contact.ExtensionNumber;
            Email = contact.AddressNumberOrData5;
        }
       
        /// <summary>
        /// Only the name and email are set; FullNameReverse stays null and ID stays 0.
        /// </summary>
        public WebMeetingParticipantInfo(String fullName, String email)
        {
            FullName = fullName;
            Email = email;
        }
    }

    
}
