/*
 * Reads a contact from the running Lync client by URI and turns it into an SfbContact.
 * GetSfbContact looks up the contact and reads its display name. It then keeps only endpoints with
 * tel: URIs of the four mapped types and strips each URI down to the bare number. An empty URI, a
 * client that isn't running or an unknown contact gives null. A contact with no usable endpoints
 * gives an empty number list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Lync.Model;

namespace _soldeLin.Plugins.SkypeForBusiness
{
    static class SfbIntegration
    {
        /// <summary>
        /// Only these four endpoint types become phone numbers; endpoints of any other type are
        /// dropped in GetPhoneNumbers.
        /// </summary>
        static readonly IReadOnlyDictionary<ContactEndpointType, SfbPhoneType> PhoneTypesCorrespondence = new Dictionary<ContactEndpointType, SfbPhoneType>
        {
            {ContactEndpointType.WorkPhone, SfbPhoneType.WorkPhone},
            {ContactEndpointType.MobilePhone, SfbPhoneType.MobilePhone},
            {ContactEndpointType.HomePhone, SfbPhoneType.HomePhone},
            {ContactEndpointType.OtherPhone, SfbPhoneType.OtherPhone},
        };

        public const string TelPrefix = "tel:";

        internal static SfbContact GetSfbContact(string contactUri)
        {
            Contact contact = GetContact(contactUri);
            if (contact == null)
                return null;

            string displayName = GetDisplayName(contact);
            IReadOnlyCollection<SfbPhoneNumber> phoneNumbers = GetPhoneNumbers(contact);
            return new SfbContact(displayName, phoneNumbers);
        }

        private static string GetDisplayName(Contact contact)
        {
            return (string) contact.GetContactInformation(ContactInformationType.DisplayName);
        }

        public static string GetNumberFromSkypeTelString(string skypeTelString)
        {
            var telPrefix = TelPrefix;
            // URIs wrapped in angle brackets need "<tel:" as the separator. For
            // "<tel:+123;ext=4>", splitting on "<tel:" and ";" leaves "+123" first. Plain
            // "tel:+123" also gives "+123", and a string with nothing but separators gives an
            // empty string.
            if (skypeTelString.StartsWith("<"))
                telPrefix = "<tel:";

            return (skypeTelString.Split(new[] {telPrefix, ";"}, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? string.Empty);
        }

        private static IReadOnlyCollection<SfbPhoneNumber> GetPhoneNumbers(Contact contact)
        {
            // Keeps endpoints whose URI starts with "tel:" in any letter case and whose type
            // appears in the map, so the indexer below cannot miss.
            return GetContactEndpoints(contact).Where(s => s.Uri.StartsWith(TelPrefix, StringComparison.OrdinalIgnoreCase) && PhoneTypesCorrespondence.Keys.Contains(s.Type))
                .Select(s =>
                {
                    var number = GetNumberFromSkypeTelString(s.Uri);
                    return new SfbPhoneNumber(PhoneTypesCorrespondence[s.Type], number);
                }).ToList();
        }

        private static IReadOnlyCollection<ContactEndpoint> GetContactEndpoints(Contact contact)
        {
            object endpointsValue = contact.GetContactInformation(ContactInformationType.ContactEndpoints);
            // If the contact information isn't a List<object>, this returns an empty list; items
            // that aren't ContactEndpoint are dropped.
            return (endpointsValue as List<object>)?.OfType<ContactEndpoint>().ToList() ?? new List<ContactEndpoint>(0);
        }

        private static Contact GetContact(string contactUri)
        {
            if (String.IsNullOrEmpty(contactUri))
                return null;
                
            LyncClient lyncClient;
            try
            {
                // Only ClientNotFoundException is caught, logged and turned into null; any other
                // exception reaches the caller.
                lyncClient = LyncClient.GetClient(false);
            }
            catch (ClientNotFoundException)
            {
                Log.Error("Skype for business erro: Skype for business is not running");
                return null;
            }

            // The null-conditional operator returns null when GetClient gives no client.
            return lyncClient?.ContactManager.GetContactByUri(contactUri);
        }
    }
}
