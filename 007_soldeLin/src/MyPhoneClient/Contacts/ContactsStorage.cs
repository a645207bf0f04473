/*
 * Keeps one in-memory list of phone book entries that Add, Update, Remove and Clear change under a
 * lock on the list itself. MakeRequest copies the list under that lock, then filters, ranks and
 * pages the copy without holding it. A lookup keeps only entries from the books the request turns
 * on, ranks them by how well the text matches (MatchType), then by the chosen sort field, and then
 * applies Offset and Count. Lower MatchType values count as better matches, both in the OrderBy
 * and in the < comparison inside Match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MyPhone.Notifications;
using _soldeLin.ViewModel;

namespace _soldeLin.MyPhoneClient.Contacts
{
    /// <summary>
    /// The local copy of the phone book, for a server that cannot search contacts itself: the
    /// entries it sent, kept up to date from its changes, and looked up the way the server would
    /// (the books asked for, the text in the fields asked for, best matches first, one page).
    /// Changes come on the channel's thread and lookups on the caller's, so both lock.
    /// </summary>
    public class ContactsStorage
    {
        private readonly List<PhoneBookContact> _contacts = new List<PhoneBookContact>();

        public void Add(PhoneBookContact contact)
        {
            lock (_contacts)
            {
                // An entry is identified by its id together with its book, so adding it again
                // replaces the old copy, while the same id in another book is kept.
                _contacts.RemoveAll(x => x.ID == contact.ID && x.PhoneBookContactType == contact.PhoneBookContactType);
                _contacts.Add(contact);
            }
        }

        /// <summary>
        /// Replaces the entry with the contact's id; the book stays the stored one when the
        /// change does not name it.
        /// </summary>
        public void Update(Contact contact)
        {
            lock (_contacts)
            {
                // The entry is found by id alone, so when the same id exists in several books, the
                // first one in the list is replaced.
                int index = _contacts.FindIndex(x => x.ID == contact.Id);
                if (index < 0)
                    return;
                // The missing book is written into the passed contact itself before it is wrapped.
                if (!contact.ContactType.HasValue)
                    contact.ContactType = _contacts[index].PhoneBookContactType;
                _contacts[index] = new PhoneBookContact(contact);
            }
        }

        public void Remove(int id)
        {
            // Drops every entry with this id, in any book.
            lock (_contacts)
                _contacts.RemoveAll(x => x.ID == id);
        }

        public void Clear()
        {
            lock (_contacts)
                _contacts.Clear();
        }

        public IEnumerable<PhoneBookContact> MakeRequest(RequestLookupContact request)
        {
            string text = (request.Input ?? string.Empty).Trim();
            bool numbersOnly = request.SearchBy == (int)ContactsSearchType.PHONENUMBERS;

            List<PhoneBookContact> snapshot;
            // Taking a copy keeps the lock short, so changes arriving from the channel are not
            // held up while a lookup sorts.
            lock (_contacts)
                snapshot = _contacts.ToList();

            // Paging comes after ranking. For the text "ann", "Ann" is Full, "Anna" is StartsWith
            // and "Joanne" is Substring, so they come back in that order, and Offset 1 skips
            // "Ann".
            var found = snapshot
                .Where(c => InBooks(c, request))
                .Where(c => request.MustHaveEmail != true || !string.IsNullOrEmpty(c.Email))
                .Select(c => new { Contact = c, Match = Match(c, text, numbersOnly) })
                .Where(x => x.Match != MatchType.None)
                .OrderBy(x => x.Match)
                .ThenBy(x => SortKey(x.Contact, request.SortBy), StringComparer.CurrentCultureIgnoreCase)
                .Select(x => x.Contact)
                .Skip(request.Offset ?? 0);

            // With no Count, every ranked entry after the offset is returned.
            return request.Count.HasValue ? found.Take(request.Count.Value).ToList() : found.ToList();
        }

        private static bool InBooks(PhoneBookContact contact, RequestLookupContact request)
        {
            switch (contact.PhoneBookContactType)
            {
                case ContactType.LocalUser:
                    // Comparing with true makes an unset flag mean the book is not searched.
                    return request.ExtIncluded == true;
                case ContactType.CompanyPhonebook:
                    return request.SearchCompany == true;
                case ContactType.PersonalPhonebook:
                    return request.SearchPersonal == true;
                case ContactType.BridgeExtension:
                    return request.SearchBridge == true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The best way the text matches one of the fields: numbers compare without their
        /// formatting. No text matches everything.
        /// </summary>
        private static MatchType Match(PhoneBookContact contact, string text, bool numbersOnly)
        {
            // Empty text ranks every entry in the chosen books as Full, so the order falls to the
            // sort field alone.
            if (text.Length == 0)
                return MatchType.Full;

            // Number fields are compared with the sanitized text and name fields with the raw
            // text. If sanitizing leaves nothing, no number field can match.
            string number = text.SanitizeNumberContact();
            var fields = new List<Tuple<string, string>>
            {
                Tuple.Create(contact.ExtensionNumber, number),
                Tuple.Create(contact.SanitizedNumber, number),
                Tuple.Create(contact.SanitizedMobile2, number),
                Tuple.Create(contact.SanitizedHome, number),
                Tuple.Create(contact.SanitizedHome2, number),
                Tuple.Create(contact.SanitizedBusiness, number),
                Tuple.Create(contact.SanitizedBusiness2, number)
            };
            if (!numbersOnly)
            {
                foreach (var field in new[] { contact.FirstName, contact.LastName, contact.FullName, contact.FullNameReverse, contact.CompanyName, contact.Email })
                    fields.Add(Tuple.Create(field, text));
            }

            var best = MatchType.None;
            foreach (var field in fields)
            {
                var match = Match(field.Item1, field.Item2);
                // The smallest value across all fields wins, so one exact field outranks any
                // number of partial ones.
                if (match < best)
                    best = match;
            }
            return best;
        }

        private static MatchType Match(string value, string text)
        {
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(text))
                return MatchType.None;
            int index = value.IndexOf(text, StringComparison.CurrentCultureIgnoreCase);
            if (index < 0)
                return MatchType.None;
            if (index > 0)
                return MatchType.Substring;
            // For "ann" in "Anna", the index is 0 and the lengths differ, so the result is
            // StartsWith.
            return value.Length == text.Length ? MatchType.Full : MatchType.StartsWith;
        }

        private static string SortKey(PhoneBookContact contact, SortContactsBy? sortBy)
        {
            // A null or unlisted sort choice sorts by full name or company.
            switch (sortBy)
            {
                case SortContactsBy.LastName:
                    return contact.FullNameReverse ?? string.Empty;
                case SortContactsBy.Number:
                    return contact.OwnNumber ?? string.Empty;
                default:
                    return contact.FullNameOrCompany ?? string.Empty;
            }
        }
    }
}
