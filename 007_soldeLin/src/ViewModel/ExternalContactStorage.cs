/*
 * Keeps one lazily created instance that holds the conference participant and phone book lists,
 * plus two number-keyed indexes of Google and Office 365 contacts. AddExternalContact picks the
 * index by contact type. RegisterContact stores the same contact under each non-empty number
 * field, in both raw and sanitized form. LookupContactName checks Google first, then Office 365,
 * and falls back to the caller's default. RemoveExternalContacts empties one provider's index, so
 * that provider's contacts must be re-added after it.
 */
using System;
using System.Collections.Generic;
using _soldeLin.MyPhoneClient;
using MyPhoneClientChannelNet.PublicAPI;

namespace _soldeLin.ViewModel
{
    public class ExternalContactStorage : IContactSearchable
    {
  public static ExternalContactStorage Instance()
        {
            return _instance ?? (_instance = new ExternalContactStorage());
        }

   public ICollection<ConferenceParticipantInfo> ConferenceParticipant => _conferenceParticipant;
        public ICollection<PhoneBookContact> PhoneBook => _phoneBook;
        public ICollection<PhoneBookContact> PhoneBookSearch => _phoneBookSearch;
        private ExternalContactStorage()
        {

        }
        /// <summary>
        /// Register external contact in the storage
        /// </summary>
        public void AddExternalContact(global::ExternalContacts.IExternalContact ext)
        {
            // Contact types other than Google and Office365 match no case and are dropped without
            // notice.
            switch (ext.Type)
            {
                case global::ExternalContacts.ExtendedContactType.Google:
                    _googleContacts.RegisterContact(ext);
                    break;
                case global::ExternalContacts.ExtendedContactType.Office365:
                    _officeContacts.RegisterContact(ext);
                    break;
            }
        }
        public void RemoveExternalContacts(global::ExternalContacts.ExtendedContactType t)
        {
            switch (t)
            {
                case global::ExternalContacts.ExtendedContactType.Google:
                    _googleContacts.Clear();
                    break;
                case global::ExternalContacts.ExtendedContactType.Office365:
                    _officeContacts.Clear();
                    break;
            }
        }
        readonly ICollection<ConferenceParticipantInfo> _conferenceParticipant = new List<ConferenceParticipantInfo>();
        readonly ICollection<PhoneBookContact> _phoneBook = new List<PhoneBookContact>();
        readonly ICollection<PhoneBookContact> _phoneBookSearch = new List<PhoneBookContact>();
        private readonly Dictionary<string, global::ExternalContacts.IExternalContact> _officeContacts = new Dictionary<string, global::ExternalContacts.IExternalContact>();
        private readonly Dictionary<string, global::ExternalContacts.IExternalContact> _googleContacts = new Dictionary<string, global::ExternalContacts.IExternalContact>();
        /// <summary>
        /// Google wins when both providers hold the number. Matching is by exact key, so the number
        /// must equal one of the stored raw or sanitized forms.
        /// </summary>
        public string LookupContactName(string number, string defaultName)
        {
            var nameInGoogle = _googleContacts.ExtractDisplayName(number);
            var nameInOffice = _officeContacts.ExtractDisplayName(number);
            var foundNameInExt = nameInGoogle ?? nameInOffice;
            if (foundNameInExt != null)
                return foundNameInExt;
            return defaultName;
        }
        private static ExternalContactStorage _instance;
    }
    public static class ExternaContactDictExtension
    {
        private static void AddIfNotEmpty(this Dictionary<string, global::ExternalContacts.IExternalContact> dict, global::ExternalContacts.IExternalContact ext, string number)
        {
            if (!string.IsNullOrEmpty(number))
            {
                // The indexer overwrites, so when two contacts share a number the one registered
                // last wins.
                dict[number] = ext;
            }
        }
        public static string ExtractDisplayName(this Dictionary<string, global::ExternalContacts.IExternalContact> dict, string number)
        {
            // number must not be null, because Dictionary.ContainsKey throws on a null key.
            if (!dict.ContainsKey(number))
                return null;
            var displayName = dict[number].DisplayName();
            // An empty display name counts as not found, which lets LookupContactName try the
            // other provider or use the default.
            if (!string.IsNullOrEmpty(displayName))
                return displayName;
            return null;
        }
        private static void RegisterContactNumber(Dictionary<string,global::ExternalContacts.IExternalContact> dict, global::ExternalContacts.IExternalContact ext, string number)
        {
            AddIfNotEmpty(dict, ext, number);
            // Storing the sanitized form as well lets a lookup match either spelling of the
            // number; it is skipped when sanitizing changes nothing.
            string sanitizedNumber = Utils.SanitizeNumberContact(number);
            if (sanitizedNumber!=number)
            {
                AddIfNotEmpty(dict, ext, sanitizedNumber);
            }
        }
        public static void RegisterContact(this Dictionary<string, global::ExternalContacts.IExternalContact> dict, global::ExternalContacts.IExternalContact ext)
        {
            // The same contact object is indexed under all four fields (Number, Mobile2, Business,
            // Business2), and empty ones are skipped.
            RegisterContactNumber(dict, ext, ext.Number);
            RegisterContactNumber(dict, ext, ext.Mobile2);
            RegisterContactNumber(dict, ext, ext.Business);
            RegisterContactNumber(dict, ext, ext.Business2);
        }

        public static string DisplayName(this global::ExternalContacts.IExternalContact ext)
        {
            // With both names empty, res is a single space, so the email is used. With FirstName
            // "Ann" and LastName null, the result is "Ann " with a trailing space.
            var res = $"{ext.FirstName} {ext.LastName}";
            if (!string.IsNullOrWhiteSpace(res))
                return res;
            return ext.Email;
        }

    }
}
