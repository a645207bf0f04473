using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using _soldeLin.ViewModel;
using Telerik.Windows.Controls;

namespace _soldeLin.Helpers
{
    /// <summary>
    /// Finds conference participants for a search text in the phone book (extensions included):
    /// each contact gives a line per number and one for its e-mail, with only e-mails for a
    /// video conference (OnlyEmails) and no e-mails for a private conference (WithoutEmails).
    /// </summary>
    public class ConferenceParticipantFilteringBehaviour : FilteringBehavior
    {
        public bool OnlyEmails { get; set; }

        public bool WithoutEmails { get; set; }

        /// <summary>
        /// An empty search text, or no server session yet, finds nothing; items, escapedItems and textSearchPath are not
        /// used, the phone book is searched instead.
        /// </summary>
        public async Task<IEnumerable<object>> FindMatchingItemsAsync(string searchText, IList items, IEnumerable<object> escapedItems, string textSearchPath, TextSearchMode textSearchMode)
        {
            var services = App.GetServices();
            if (string.IsNullOrEmpty(searchText) || services == null)
            {
                return Enumerable.Empty<object>();
            }
            var contacts = await services.GetPhoneBookService().GetAll(searchText);
            return SearchContactForConference.FromContacts(contacts, OnlyEmails, WithoutEmails).ToList();
        }
    }
}
