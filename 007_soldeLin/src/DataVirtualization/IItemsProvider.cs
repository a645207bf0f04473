using System.Collections.Generic;
using System.Threading.Tasks;

namespace _soldeLin.DataVirtualization
{
    /// <summary>
    /// Source of the pages a VirtualizingCollection loads on demand.
    /// </summary>
    public interface IItemsProvider<T>
    {
        /// <summary>
        /// Fetches up to count items starting at startIndex.
        /// </summary>
        Task<FetchPageData<T>> FetchRange(int startIndex, int count);
    }

    /// <summary>
    /// One fetched page: the items and how many records of the source it covers; fewer than
    /// requested means the end of the data.
    /// </summary>
    public class FetchPageData<T>
    {
        public int DataCount { get; set; }
        public IList<T> Page { get; set; }
    }
}
