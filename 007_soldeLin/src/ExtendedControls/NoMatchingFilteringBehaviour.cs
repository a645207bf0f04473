/*
 * A Telerik filtering behaviour that ignores the search text and mode and returns the whole item
 * list, so typing never narrows the items.
 */
using System.Collections;
using System.Collections.Generic;
using Telerik.Windows.Controls;

namespace _soldeLin.ExtendedControls
{
    class NoMatchingFilteringBehaviour : FilteringBehavior
    {
        public override IEnumerable<object> FindMatchingItems(string searchText, IList items, IEnumerable<object> escapedItems, string textSearchPath, TextSearchMode textSearchMode)
        {
            return items as IEnumerable<object>;
        }
    }
}
