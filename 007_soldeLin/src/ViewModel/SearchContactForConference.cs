using System.Collections.Generic;

namespace _soldeLin.ViewModel
{
    /// <summary>
    /// One line of the conference participant search: a phone-book contact with one of its
    /// numbers (OwnNumber; an extension when IsExtension) or with its e-mail address.
    /// </summary>
    public class SearchContactForConference
    {
        public SearchContactForConference(PhoneBookContact contact, string ownNumber, string email, bool isExtension)
        {
            Contact = contact;
            OwnNumber = ownNumber ?? string.Empty;
            Email = email ?? string.Empty;
            IsExtension = isExtension;
        }

        public PhoneBookContact Contact { get; private set; }

        public string DisplayName
        {
            get { return Contact.FullNameOrCompany; }
        }

        public string OwnNumber { get; private set; }

        public string Email { get; private set; }

        public bool IsExtension { get; private set; }

        /// <summary>
        /// The lines of each contact, in the contacts' order: its extension and each of its
        /// other numbers (none when onlyEmails), then its e-mail (none when withoutEmails).
        /// </summary>
        public static IEnumerable<SearchContactForConference> FromContacts(IEnumerable<PhoneBookContact> contacts, bool onlyEmails, bool withoutEmails)
        {
            foreach (var contact in contacts)
            {
                if (!onlyEmails)
                {
                    if (!string.IsNullOrEmpty(contact.ExtensionNumber))
                    {
                        yield return new SearchContactForConference(contact, contact.ExtensionNumber, contact.Email, true);
                    }
                    foreach (var number in new[] { contact.Number, contact.Mobile2, contact.Home, contact.Home2, contact.Business, contact.Business2 })
                    {
                        if (!string.IsNullOrEmpty(number) && number != contact.ExtensionNumber)
                        {
                            yield return new SearchContactForConference(contact, number, contact.Email, false);
                        }
                    }
                }
                if (!withoutEmails && !string.IsNullOrEmpty(contact.Email))
                {
                    yield return new SearchContactForConference(contact, string.Empty, contact.Email, false);
                }
            }
        }

        public override string ToString()
        {
            var address = string.IsNullOrEmpty(OwnNumber) ? Email : OwnNumber;
            return string.IsNullOrEmpty(DisplayName) ? address : DisplayName + " " + address;
        }
    }
}
