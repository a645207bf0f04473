using System.Collections;
using System.Windows.Data;

namespace _soldeLin.Collections
{
    /// <summary>
    /// The view a ValueObservableCollection hands to the controls bound to it.
    /// </summary>
    public class ListCollectionViewEx : ListCollectionView
    {
        public ListCollectionViewEx(IList list) : base(list)
        {
        }
    }
}
