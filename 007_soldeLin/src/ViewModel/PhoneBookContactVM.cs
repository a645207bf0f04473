using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MyPhone.Notifications;
using _soldeLin.Interfaces;
using _soldeLin.Services.Paging;

namespace _soldeLin.ViewModel
{
    /// <summary>
    /// The phone-book entries the contacts view has loaded (a page at a time, for its search), kept
    /// up to date as the server reports changes; PhoneBookSearchContacts holds those that can be
    /// dialled, for the search boxes.
    /// </summary>
    public class PhoneBookContactVM : BaseNotifyPropertyChanged, IScrollableList<PhoneBookContact>
    {
        private static readonly PhoneBookContactVM _instance = new PhoneBookContactVM();

        public static PhoneBookContactVM Instance
        {
            get { return _instance; }
        }

        public ObservableCollection<PhoneBookContact> PhoneBookContacts { get; } = new ObservableCollection<PhoneBookContact>();

        public ObservableCollection<PhoneBookContact> PhoneBookSearchContacts { get; } = new ObservableCollection<PhoneBookContact>();

        /// <summary>
        /// Whether the user may change the company phone book, as the server grants it; false
        /// when not logged in or the server does not say.
        /// </summary>
        public static bool CanModifyCompanyPhoneBook()
        {
            if (App.Channel == null || !App.Channel.IsAuthenticated)
                return false;
            try
            {
                var rights = App.Channel.Request(new RequestGetMyRights()) as ResponseGetMyRights;
                return rights != null && rights.CanModifyCompanyBook == true;
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                return false;
            }
        }

        public void Clear()
        {
            PhoneBookContacts.Clear();
            PhoneBookSearchContacts.Clear();
        }

        /// <summary>
        /// A page of the search: entries not loaded yet are added.
        /// </summary>
        public void Merge(IEnumerable<PhoneBookContact> data, string originalSearchText)
        {
            foreach (var contact in data)
            {
                if (Find(contact.ID, contact.PhoneBookContactType) < 0)
                    Add(contact);
            }
        }

        /// <summary>
        /// The loaded entry having the number, a personal entry before a company one before an
        /// extension; null when none.
        /// </summary>
        public PhoneBookContact FetchBestContactByNumber(string number)
        {
            var sanitized = number.SanitizeNumberContact();
            var matches = PhoneBookContacts.Where(c => c.ExtensionNumber == sanitized || c.SanitizedNumber == sanitized
                || c.SanitizedMobile2 == sanitized || c.SanitizedHome == sanitized || c.SanitizedHome2 == sanitized
                || c.SanitizedBusiness == sanitized || c.SanitizedBusiness2 == sanitized).ToList();
            foreach (var type in new[] { ContactType.PersonalPhonebook, ContactType.CompanyPhonebook, ContactType.LocalUser, ContactType.BridgeExtension })
            {
                var match = matches.FirstOrDefault(c => c.PhoneBookContactType == type);
                if (match != null)
                    return match;
            }
            return matches.FirstOrDefault();
        }

        public void DeleteContact(int id, ContactType type)
        {
            int index = Find(id, type);
            if (index < 0)
                return;
            var contact = PhoneBookContacts[index];
            PhoneBookContacts.RemoveAt(index);
            PhoneBookSearchContacts.Remove(contact);
        }

        /// <summary>
        /// A changed entry replaces the loaded one; a new one is added.
        /// </summary>
        public void UpdateContact(PhoneBookContact contact)
        {
            int index = Find(contact.ID, contact.PhoneBookContactType);
            if (index < 0)
            {
                Add(contact);
                return;
            }
            var old = PhoneBookContacts[index];
            PhoneBookContacts[index] = contact;
            int searchIndex = PhoneBookSearchContacts.IndexOf(old);
            if (searchIndex >= 0)
                PhoneBookSearchContacts.RemoveAt(searchIndex);
            if (!string.IsNullOrEmpty(contact.OwnNumber))
                PhoneBookSearchContacts.Insert(searchIndex >= 0 ? searchIndex : PhoneBookSearchContacts.Count, contact);
        }

        private void Add(PhoneBookContact contact)
        {
            PhoneBookContacts.Add(contact);
            if (!string.IsNullOrEmpty(contact.OwnNumber))
                PhoneBookSearchContacts.Add(contact);
        }

        private int Find(int id, ContactType type)
        {
            for (int i = 0; i < PhoneBookContacts.Count; i++)
            {
                if (PhoneBookContacts[i].ID == id && PhoneBookContacts[i].PhoneBookContactType == type)
                    return i;
            }
            return -1;
        }
    }
}
