/*
 * Supplies non-paged phone book entries built from the current user's local extensions, keeping
 * only ring groups, conferences, queues and parking entries that match the search text. GetData
 * returns a lazy query, so filtering and conversion run only when the caller enumerates the
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using _soldeLin.Services.Paging;
using _soldeLin.ViewModel;
using MyPhone.Notifications;

namespace _soldeLin.Services.PhoneBook
{
    class SpecialExtensionsSource : INonPagedSource<PhoneBookContact>
    {
        public IEnumerable<PhoneBookContact> GetData(string searchText)
        {
            return DialPadOperationsVM.Instance
                    .CurrentUserProfileInfo.Extensions.AllLocalExtensions
                    .Where(extension => filter(extension, searchText))
                    .Select(extension => createContact(extension));
        }

        bool filter(ILocalExtensionInfo extension, string searchText)
        {
            var isCompatible =
                extension.Type == DnType.RingGroup||
                extension.Type == DnType.Conference||
                extension.Type == DnType.Queue||
                extension.Type == DnType.Parking;
            // The number must start with the search text while the display name may contain it
            // anywhere, both ignoring case: "80" matches number 8001 but not 1800. PagingManager
            // calls this only with non-empty text; null would make StartsWith throw.
            var matches =
                extension.ExtensionNumber.StartsWith(searchText, StringComparison.CurrentCultureIgnoreCase) ||
                extension.DisplayName.IndexOf(searchText, StringComparison.CurrentCultureIgnoreCase) >= 0;
            return isCompatible && matches;
        }

        PhoneBookContact createContact(ILocalExtensionInfo extension)
        {
            // Built from the extension's first name, mobile number and extension number, with the
            // fixed value -1, empty strings elsewhere and the LocalUser type.
            return new PhoneBookContact(-1, extension.FirstName, "", extension.MobileNumber, extension.ExtensionNumber, "", ContactType.LocalUser);
        }
    }
}
