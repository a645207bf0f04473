/*
 * Holds one forwarding profile's id, name, custom name and extended status as bindable properties.
 * Every setter raises PropertyChanged, even when the new value equals the old one.
 */
namespace _soldeLin.MyPhoneClient
{
    public class ForwardingProfileVM : Interfaces.BaseNotifyPropertyChanged, IForwardingProfileVM
    {
        private int _profileId;
        private string _name;
        private string _customName;
        private string _extendedStatus;

        /// <summary>
        /// Leaves the id at 0 and the strings null, for callers that set the properties afterwards.
        /// </summary>
        public ForwardingProfileVM()
        {
        }

        /// <summary>
        /// ProfileId and ExtendedStatus go through their setters and raise change events, while
        /// name and customName are written straight to the fields without notification.
        /// </summary>
        public ForwardingProfileVM(int profileID, string name, string customName, string extendedStatus)
        {
            ProfileId = profileID;
            _name = name;
            _customName = customName;
            ExtendedStatus = extendedStatus;
        }

        

        public int ProfileId
        {
            get { return _profileId; }
            set
            {
                _profileId = value;
                OnPropertyChanged("ProfileId");
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        public string CustomName
        {
            get { return _customName; }
            set
            {
                _customName = value;
                OnPropertyChanged("CustomName");
            }
        }

        public string ExtendedStatus
        {
            get { return _extendedStatus; }
            set
            {
                _extendedStatus = value;
                OnPropertyChanged("ExtendedStatus");
            }
        }
    }
}
