/*
 * Holds a Skype for Business contact's display name and typed phone numbers, with lookups by phone
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace _soldeLin.Plugins.SkypeForBusiness
{
    class SfbContact
    {
        public string DisplayName { get; }
        public IReadOnlyCollection<SfbPhoneNumber> PhoneNumbers { get; }

        public SfbContact(string displayName, IReadOnlyCollection<SfbPhoneNumber> phoneNumbers)
        {
            DisplayName = displayName;
            PhoneNumbers = phoneNumbers;
        }

        public string GetPhoneNumberByType(SfbPhoneType phoneType)
        {
            // Returns the first entry of that type even if its number is blank, or null when no
            // entry has that type.
            return PhoneNumbers.FirstOrDefault(s => s.PhoneType == phoneType)?.Number;
        }

        public List<string> GetPhoneNumbersByType(SfbPhoneType phoneType)
        {
            // Unlike the single lookup, this skips null or whitespace numbers and returns an empty
            // list when none match.
            return PhoneNumbers.Where(x => x.PhoneType == phoneType && !String.IsNullOrWhiteSpace(x.Number)).Select(x => x.Number).ToList();
        }
    }
}
