/*
 * Bindable record of one device registration: SIP contact URI, expiry time, id, source address,
 * user agent and the action type reported with it. Unlike the setters elsewhere, each setter here
 * raises a notification on every assignment, even when the value is unchanged. The constructor
 * assigns through the setters, so all six notifications are raised during construction.
 */
using System;
using _soldeLin.Helpers;
using _soldeLin.Interfaces;
using MyPhone.Notifications;
using DateTime = System.DateTime;
using MyPhoneCTI;

namespace _soldeLin.ViewModel
{
    public class DeviceRegistration : BaseNotifyPropertyChanged
    {
        private SipURI _contact;
        /// <summary>
        /// Stored exactly as given, with no time-zone conversion applied here.
        /// </summary>
        private DateTime _expiresAt;
        private int _id;
        private string _sourceAddress;
        private string _userAgent;
        /// <summary>
        /// Holds the update action, such as Deleted or Inserted, that came with this registration.
        /// </summary>
        private ActionType _actionType;

        public DeviceRegistration(SipURI contact, DateTime expiresAt, int id, string sourceAddress, string userAgent, ActionType actionType)
        {
            Contact = contact;
            ExpiresAt = expiresAt;
            ID = id;
            SourceAddress = sourceAddress;
            UserAgent = userAgent;
            Action = actionType;
        }

        public ActionType Action
        {
            get
            {
                return _actionType;
            }
            set
            {
                _actionType = value;
                OnPropertyChanged("Action");
            }
        }

        public SipURI Contact
        {
            get
            {
                return _contact;
            }
            set
            {
                _contact = value;
                OnPropertyChanged("Contact");
            }
        }

        public string SourceAddress
        {
            get
            {
                return _sourceAddress;
            }
            set
            {
                _sourceAddress = value;
                OnPropertyChanged("SourceAddress");
            }
        }

        public string UserAgent
        {
            get
            {
                return _userAgent;
            }
            set
            {
                _userAgent = value;
                OnPropertyChanged("UserAgent");
            }
        }


        public DateTime ExpiresAt
        {
            get
            {
                return _expiresAt;
            }
            set
            {
                _expiresAt = value;
                OnPropertyChanged("ExpiresAt");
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
                _id = value;
                OnPropertyChanged("ID");
            }
        }
    }
}
