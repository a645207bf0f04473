/*
 * Holds one extension's action type, first and last name, ID, number, mobile number and DnType as
 * a bindable record. Every setter is private, and only the constructor assigns values. Each setter
 * raises PropertyChanged only when the value actually differs, so an assignment equal to the
 * field's default, such as ID 0 or a null name, raises nothing. FullName is computed on each read
 * and has no change notification of its own.
 */
using _soldeLin.Helpers;
using _soldeLin.Interfaces;
using MyPhone.Notifications;

namespace _soldeLin.Model
{
    public class LocalExtensionInfo : BaseNotifyPropertyChanged
    {
        private ActionType _action;
        private string _firstName;
        private int _id;
        private string _lastName;
        private string _number;
        private string _mobileNumber;

        private DnType _dnType;

        public ActionType Action
        {
            get
            {
                return _action;
            }
            private set
            {
                if (_action != value)
                {
                    _action = value;
                    OnPropertyChanged("Action");
                }
            }
        }

        public string FirstName 
        {
            get
            {
                return _firstName;
            }
            private set
            {
                if (_firstName != value)
                {
                    _firstName = value;
                    OnPropertyChanged("FirstName");
                }
            }
        }
        public string LastName
        {
            get
            {
                return _lastName;
            }
            private set
            {
                if (_lastName != value)
                {
                    _lastName = value;
                    OnPropertyChanged("LastName");
                }
            }
        }
        /// <summary>
        /// Joins the parts with a single space and no empty-part handling. First "Ann" with a null
        /// last name gives "Ann ", because null concatenates as empty, and both names null give "
        /// ".
        /// </summary>
        public string FullName 
        {
            get
            {
                return FirstName + " " + LastName;
            }
        }
        public int ID 
        {
            get
            {
                return _id;
            }
            private set
            {
                if (_id != value)
                {
                    _id = value;
                    OnPropertyChanged("ID");
                }
            }
        }
        public string Number
        {
            get
            {
                return _number;
            }
            private set
            {
                if (_number != value)
                {
                    _number = value;
                    OnPropertyChanged("Number");
                }
            }
        }

        public string MobileNumber
        {
            get
            {
                return _mobileNumber;
            }
            private set
            {
                if (_mobileNumber != value)
                {
                    _mobileNumber = value;
                    OnPropertyChanged("MobileNumber");
                }
            }
        }

        /// <summary>
        /// The property is exposed as Type, so PropertyChanged reports "Type" rather than anything
        /// based on the field name.
        /// </summary>
        public DnType Type
        {
            get
            {
                return _dnType;
            }
            private set
            {
                if (_dnType != value)
                {
                    _dnType = value;
                    OnPropertyChanged("Type");
                }
            }
        }

        /// <summary>
        /// The constructor assigns through the private setters, so each property's change check
        /// applies. Values equal to the field defaults raise no notification.
        /// </summary>
        public LocalExtensionInfo(ActionType action, string firstName, string lastName, int id, string number, string mobileNumber, DnType dnType)
        {
            Action = action;
            FirstName = firstName;
            LastName = lastName;
            ID = id;
            Number = number;
            MobileNumber = mobileNumber;
            Type = dnType;
        }
    }
}
