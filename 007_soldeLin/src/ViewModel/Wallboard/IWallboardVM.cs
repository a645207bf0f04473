/*
 * Declares wallboard settings: two custom messages and excluded queue ids, updated from selected
 * and unselected id sets and stored through Save.
 */
using System.Collections.Generic;

namespace _soldeLin.ViewModel.Wallboard
{
    public interface IWallboardVM
    {
        void Save();
        string CustomMessage1 { get;  set; }
        string CustomMessage2 { get;  set; }
        IList<int> ExcludedQueueIds { get;  }
        void UpdateExcludedIds(IEnumerable<int> selectIds, IEnumerable<int> notSelectIds);
    }
}
