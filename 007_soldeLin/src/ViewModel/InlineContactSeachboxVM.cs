using System.Collections.Generic;
using System.Collections.ObjectModel;
using _soldeLin.Services.Paging;

namespace _soldeLin.ViewModel
{
    /// <summary>
    /// The results of a name-or-number search box, filled page by page by its paging manager:
    /// pages of the same search are appended, the first page of another search replaces them.
    /// </summary>
    public class InlineContactSeachboxVM : IScrollableList<PhoneBookContact>
    {
        private string _searchText;

        public InlineContactSeachboxVM()
        {
            Items = new ObservableCollection<PhoneBookContact>();
        }

        public ObservableCollection<PhoneBookContact> Items { get; private set; }

        public void Clear()
        {
            Items.Clear();
        }

        public void Merge(IEnumerable<PhoneBookContact> data, string originalSearchText)
        {
            if (originalSearchText != _searchText)
            {
                Items.Clear();
                _searchText = originalSearchText;
            }
            foreach (var contact in data)
            {
                Items.Add(contact);
            }
        }
    }
}
