/*
 * Holds one device registration as a bindable object: contact, expiry time, id, source address,
 * user agent and action type. Each setter stores its value and raises PropertyChanged through the
 * base class, even when the value is unchanged. The constructor also goes through these setters.
 */
using System;
using _soldeLin.Interfaces;
using MyPhone.Notifications;
using DateTime = System.DateTime;

namespace _soldeLin.Model
{
    public class DeviceRegistration : BaseNotifyPropertyChanged
    {
        private string _contact;
        private DateTime _expiresAt;
        private int _id;
        private string _sourceAddress;
        private string _userAgent;
        /// <summary>
        /// The property that exposes this field is named Action, and "Action" is the name raised in
        /// PropertyChanged.
        /// </summary>
        private ActionType _actionType;

        /// <summary>
        /// Every value goes through its public setter, so PropertyChanged fires six times during
        /// construction, before any listener can have subscribed.
        /// </summary>
        public DeviceRegistration(string contact, DateTime expiresAt, int id, string sourceAddress, string userAgent, ActionType actionType)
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
                // This string must equal the property name, or bindings to Action will not
                // refresh.
                OnPropertyChanged("Action");
            }
        }

        public string Contact 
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
