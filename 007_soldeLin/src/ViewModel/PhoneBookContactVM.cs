using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using _soldeLin.Interfaces;
using _soldeLin.Services.Paging;
using MyPhone.Notifications;

namespace _soldeLin.ViewModel
{
    /// <summary>
    /// The phone-book contacts loaded from the server (paged in by the contacts controller,
    /// changed by its pushes), which the contact lists and the name-or-number boxes show and the
    /// call history looks numbers up in.
    /// </summary>
    public class PhoneBookContactVM : BaseNotifyPropertyChanged, IScrollableList<PhoneBookContact>
    {
        private static readonly PhoneBookContactVM _instance = new PhoneBookContactVM();
        private static bool _canModifyCompanyPhoneBook;

        private PhoneBookContactVM()
        {
            PhoneBookContacts = new ObservableCollection<PhoneBookContact>();
        }

        public static PhoneBookContactVM Instance
        {
            get { return _instance; }
        }

        public ObservableCollection<PhoneBookContact> PhoneBookContacts { get; private set; }

        /// <summary>
        /// What the name-or-number boxes search in: the loaded contacts.
        /// </summary>
        public ObservableCollection<PhoneBookContact> PhoneBookSearchContacts
        {
            get { return PhoneBookContacts; }
        }

        /// <summary>
        /// The search text of the last merged page.
        /// </summary>
        public string SearchText { get; private set; }

        public void Clear()
        {
            PhoneBookContacts.Clear();
        }

        /// <summary>
        /// Adds a page of contacts (a reload clears the list first).
        /// </summary>
        public void Merge(IEnumerable<PhoneBookContact> data, string originalSearchText)
        {
            SearchText = originalSearchText;
            foreach (var contact in data)
            {
                PhoneBookContacts.Add(contact);
            }
        }

        public void DeleteContact(int id, ContactType type)
        {
            foreach (var contact in PhoneBookContacts.Where(c => c.ID == id && c.PhoneBookContactType == type).ToList())
            {
                PhoneBookContacts.Remove(contact);
            }
        }

        /// <summary>
        /// Replaces the entry with the same id and book, or adds the contact.
        /// </summary>
        public void UpdateContact(PhoneBookContact contact)
        {
            var index = IndexOf(contact.ID, contact.PhoneBookContactType);
            if (index >= 0)
            {
                PhoneBookContacts[index] = contact;
            }
            else
            {
                PhoneBookContacts.Add(contact);
            }
        }

        /// <summary>
        /// The loaded contact whose extension or one of whose numbers is the number (compared
        /// without spaces, dashes and brackets): a personal entry first, then a company one, then
        /// an extension, then any other; null when none is loaded.
        /// </summary>
        public PhoneBookContact FetchBestContactByNumber(string number)
        {
            var sanitized = number.SanitizeNumberContact();
            if (string.IsNullOrEmpty(sanitized))
            {
                return null;
            }
            var matches = PhoneBookContacts.Where(c => c.ExtensionNumber == sanitized ||
                                                       c.SanitizedNumber == sanitized ||
                                                       c.SanitizedMobile2 == sanitized ||
                                                       c.SanitizedHome == sanitized ||
                                                       c.SanitizedHome2 == sanitized ||
                                                       c.SanitizedBusiness == sanitized ||
                                                       c.SanitizedBusiness2 == sanitized).ToList();
            return matches.FirstOrDefault(c => c.PhoneBookContactType == ContactType.PersonalPhonebook)
                   ?? matches.FirstOrDefault(c => c.PhoneBookContactType == ContactType.CompanyPhonebook)
                   ?? matches.FirstOrDefault(c => c.PhoneBookContactType == ContactType.LocalUser)
                   ?? matches.FirstOrDefault();
        }

        /// <summary>
        /// The user's right to change the company phone book as last answered by the server
        /// (false until then); each call asks again in the background.
        /// </summary>
        public static bool CanModifyCompanyPhoneBook()
        {
            var services = App.GetServices();
            if (services != null)
            {
                RefreshCanModifyCompanyPhoneBook(services.GetPhoneBookService().CanModifyCompanyPhoneBook());
            }
            return _canModifyCompanyPhoneBook;
        }

        private static async void RefreshCanModifyCompanyPhoneBook(Task<bool> answer)
        {
            _canModifyCompanyPhoneBook = await answer;
        }

        private int IndexOf(int id, ContactType type)
        {
            for (var i = 0; i < PhoneBookContacts.Count; i++)
            {
                if (PhoneBookContacts[i].ID == id && PhoneBookContacts[i].PhoneBookContactType == type)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
