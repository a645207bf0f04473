/*
 * Holds a wallboard's two custom messages and the IDs of queues hidden from it. It reads them from
 * a profile row on construction and writes them back through Save. UpdateExcludedIds adjusts the
 * hidden-queue list from a selection before it is saved.
 */
using System;
using System.Collections.Generic;
using _soldeLin.Interfaces;
namespace _soldeLin.ViewModel.Wallboard
{
    public class WallboardVM : BaseNotifyPropertyChanged, IWallboardVM
    {
        private readonly AccountsData.ProfileInfoRow _profile;

	    public WallboardVM(AccountsData.ProfileInfoRow profile)
	    {
		    _profile = profile;

		    // With no profile, the constructor returns before ExcludedQueueIds is created, leaving
		    // it null.
		    if (_profile == null)
		    {
			    return;
		    }

		    CustomMessage1 = _profile.WallboardCustomMessage1;
		    CustomMessage2 = _profile.WallboardCustomMessage2;
		    ExcludedQueueIds = new List<int>();

		    // Pieces that are not integers are skipped. For example, "3,x,5" yields 3 and 5, and
		    // an empty string yields no IDs.
		    var ids = _profile.HiddenWallboardQueues.Split(',');
		    foreach (var s in ids)
		    {
			    int queueId;
			    if (int.TryParse(s, out queueId))
			    {
				    ExcludedQueueIds.Add(queueId);
			    }
		    }
	    }

	    public void Save()
        {
            if (_profile == null)
            {
                return;
            }

            var state = _profile.RowState;

            // Rows that are deleted or detached are left untouched.
            if (state == System.Data.DataRowState.Deleted || state == System.Data.DataRowState.Detached)
            {
                return;
            }

	        // The list is stored comma-joined, so IDs 3 and 5 become "3,5", which the
	        // constructor's split reads back.
	        _profile.HiddenWallboardQueues = String.Join(",", ExcludedQueueIds);
	        _profile.WallboardCustomMessage1 = CustomMessage1;
	        _profile.WallboardCustomMessage2 = CustomMessage2;
            _profile.AcceptChanges();
        }

	    private string _customMessage1;
	    
	    public string CustomMessage1
	    {
		    get { return _customMessage1; }
		    set
		    {
			    if (_customMessage1 != value)
			    {
				    _customMessage1 = value;
				    OnPropertyChanged("CustomMessage1");
			    }
		    }
	    }

	    private string _customMessage2;

	    public string CustomMessage2
	    {
		    get { return _customMessage2; }
		    set
		    {
			    if (_customMessage2 != value)
			    {
				    _customMessage2 = value;
				    OnPropertyChanged("CustomMessage2");
			    }
		    }
	    }

	    /// <summary>
	    /// Selected IDs are removed from the exclusions, with List.Remove dropping one occurrence
	    /// per ID. Unselected IDs are added only if not already present. For example, with
	    /// exclusions [3,5], selecting 5 and leaving 7 unselected gives [3,7].
	    /// </summary>
	    public void UpdateExcludedIds(IEnumerable<int> selectIds, IEnumerable<int> notSelectIds)
	    {
		    foreach (var selectId in selectIds)
		    {
			    ExcludedQueueIds.Remove(selectId);
		    }

		    foreach (var notSelectId in notSelectIds)
		    {
			    if (!ExcludedQueueIds.Contains(notSelectId))
			    {
				    ExcludedQueueIds.Add(notSelectId);
			    }
		    }
	    }

	    public IList<int> ExcludedQueueIds { get; private set; }
    }
}
