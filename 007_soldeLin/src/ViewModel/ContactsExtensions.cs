/*
 * Extension checks on contacts: CanBeShown needs any of first name, last name, company or email to
 * be non-empty, and HasAnyNumber needs any of seven number fields to be.
 */
using ExternalContacts;

namespace _soldeLin.ViewModel
{
    public static class ContactsExtensions
    {
        public static bool CanBeShown(this IContactNecessaryFields contact)
        {
            return !string.IsNullOrEmpty(contact.FirstName) || !string.IsNullOrEmpty(contact.LastName) || !string.IsNullOrEmpty(contact.CompanyName) || !string.IsNullOrEmpty(contact.Email);
        }

        public static bool HasAnyNumber(this ConferenceParticipantInfo contact)
        {
            // These are the same seven fields GetParticipantNumber scans, so when this is true
            // that method returns a non-empty number.
            return !string.IsNullOrEmpty(contact.Number) || !string.IsNullOrEmpty(contact.ExtensionNumber) || !string.IsNullOrEmpty(contact.Business) || !string.IsNullOrEmpty(contact.Business2) || !string.IsNullOrEmpty(contact.Home) || !string.IsNullOrEmpty(contact.Home2) || !string.IsNullOrEmpty(contact.Mobile2);
        }
    }
}
