/*
 * Holds the switchboard's layout proportions and its per-profile view settings. SwitchboardVM
 * reads its settings from a profile data row on construction and again whenever that row is
 * committed. It writes them back through Save. A loading flag stops the Save that the
 * SwitchboardMode setter triggers from running while the row is being read. CopyFrom transfers
 * settings between two instances.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using _soldeLin.Helpers;
using _soldeLin.Interfaces;
using _soldeLin.Views.FilterHelpers;
using Telerik.Windows.Controls;
using System.Dynamic;

namespace _soldeLin.ViewModel.Switchboard
{
	/// <summary>
	/// Stores active-call grid column widths as Telerik grid lengths.
	/// </summary>
	public class ActiveCallsLayout
	{
		public GridViewLength CallerColumnWidth { get; set; }

		public GridViewLength CalleeColumnWidth { get; set; }

		public GridViewLength DurationColumnWidth { get; set; }

		public GridViewLength CallDetailsColumnWidth { get; set; }

		/// <summary>
		/// The caller, callee and duration columns get fixed pixel widths, and the details column
		/// gets 1 star, so it takes whatever width is left.
		/// </summary>
		public void SetActiveCallsColumnsProportion(double caller, double callee, double duration)
		{
			CallerColumnWidth = new GridViewLength(caller, GridViewLengthUnitType.Pixel);
			CalleeColumnWidth = new GridViewLength(callee, GridViewLengthUnitType.Pixel);
			DurationColumnWidth = new GridViewLength(duration, GridViewLengthUnitType.Pixel);
			CallDetailsColumnWidth = new GridViewLength(1, GridViewLengthUnitType.Star);
		}

		/// <summary>
		/// Returns only the three pixel widths. The star-sized details column is not reported.
		/// </summary>
		public void GetActiveCallsColumnsProportion(out double caller, out double callee, out double duration)
		{
			caller = CallerColumnWidth.Value;
			callee = CalleeColumnWidth.Value;
			duration = DurationColumnWidth.Value;
		}
    }

    public class SwitchboardLayout
    {
		private ActiveCallsLayout _activeCallsLayout = new ActiveCallsLayout();

		public GridLength TopPanelHeight { get; set; }

		public GridLength BottomPanelHeight { get; set; }

		public GridLength PresenceSectionWidth { get; set; }

		public GridLength QueueSectionWidth { get; set; }

	    public ActiveCallsLayout ActiveCallsLayout
	    {
		    get
		    {
			    return _activeCallsLayout;
		    }
		    set
		    {
			    _activeCallsLayout = value;
		    }
	    }

        /// <summary>
        /// Both sections are star-sized, so the values are relative shares. For example, left 1 and
        /// right 3 gives the presence section a quarter of the width.
        /// </summary>
        public void SetHorizontalProportion(double left, double right)
        {
			PresenceSectionWidth = new GridLength(left, GridUnitType.Star);
			QueueSectionWidth = new GridLength(right, GridUnitType.Star);
        }

        public void SetVerticalProportion(double top, double bottom)
        {
			TopPanelHeight = new GridLength(top, GridUnitType.Star);
			BottomPanelHeight = new GridLength(bottom, GridUnitType.Star);
        }

        /// <summary>
        /// Returns the raw star values as stored, not normalised to fractions.
        /// </summary>
        public void GetHorizontalProportion(out double left, out double right)
        {
	        left = PresenceSectionWidth.Value;
	        right = QueueSectionWidth.Value;
        }

        public void GetVerticalProportion(out double top, out double bottom)
        {
			top = TopPanelHeight.Value;
			bottom = BottomPanelHeight.Value;
        }
    }

    public class SwitchboardVM : BaseNotifyPropertyChanged, IDisposable
    {
	    private PresenceColumnOrder _sortMode;
	    private SwitchboardMode _switchboardMode;
	    private ViewMode _presenceViewMode;
	    private Orientation _presenceLayoutOrientation;
	    /// <summary>
	    /// These defaults stay in effect when no profile is given, because Load never runs.
	    /// </summary>
	    private HiddenGroupsStorage _hiddenGroupsStorage = new HiddenGroupsStorage(null);
        private bool _showUnregisteredExtensions;
        private bool _isLoading;
        private ActiveCallsFilterOptions _activeCallsFilter = new ActiveCallsFilterOptions(0);
	    
        private readonly AccountsData.ProfileInfoRow _profile;

        /// <summary>
        /// With a null profile the constructor returns before subscribing or loading, so Dispose
        /// has no handler of its own to remove.
        /// </summary>
        public SwitchboardVM(AccountsData.ProfileInfoRow profile)
        {
	        _profile = profile;

	        if (_profile == null)
	        {
		        return;
	        }

	        Subscribe();
            Load();
        }

	    private void Subscribe()
	    {
			if(_profile != null)
			{
				// The handler is attached to the shared profile table and fires for every row.
				// Dispose is what detaches it.
				ProfilesInfo.Instance.Accounts.ProfileInfo.RowChanged += ProfileInfo_RowChanged;
			}
	    }

	    private void Load()
	    {
            // Rows already deleted or detached from their table are not read.
            if (_profile.RowState == System.Data.DataRowState.Deleted || _profile.RowState == System.Data.DataRowState.Detached)
            {
                return;
            }

			try
			{
				// Setting SwitchboardMode below calls Save. The flag makes that Save return, so a
				// partly loaded state is not written back to the row.
				_isLoading = true;

				ViewMode viewMode;
				// Strings that do not parse as an enum name leave the current value unchanged.
				if (Enum.TryParse(_profile.PresenceViewMode, out viewMode))
				{
					PresenceViewMode = viewMode;
				}
				
				Orientation orientation;

				if (Enum.TryParse(_profile.PresenceLayoutOrientation, out orientation))
				{
					PresenceLayoutOrientation = orientation;
				}

				// Any stored number other than the three listed cases leaves SortMode as it was.
				switch (_profile.PresenceColumnOrder)
				{
					case (int)PresenceColumnOrder.Extension:
						SortMode = PresenceColumnOrder.Extension;
						break;
					case (int)PresenceColumnOrder.FirstNameLastName:
						SortMode = PresenceColumnOrder.FirstNameLastName;
						break;
					case (int)PresenceColumnOrder.LastNameFirstName:
						SortMode = PresenceColumnOrder.LastNameFirstName;
						break;
				}

				ShowUnregisteredExtensions = _profile.ShowUnregisteredExtensions;
                ActiveCallsFilterOptions = new ActiveCallsFilterOptions(_profile.ActiveCallsFilter);
                // This assigns the field directly, so no HiddenGroupsStorage change notification
                // is raised here.
                _hiddenGroupsStorage = new HiddenGroupsStorage(_profile.HiddenGroups);

                SwitchboardMode switchboardMode;

                if (Enum.TryParse(_profile.SwitchboardMode, out switchboardMode))
                {
                    SwitchboardMode = switchboardMode;
                }
			}
			finally
			{
				// Clearing the flag in finally means a throwing property handler cannot leave Save
				// permanently disabled.
				_isLoading = false;
			}
	    }

	    public void Dispose()
	    {
			ProfilesInfo.Instance.Accounts.ProfileInfo.RowChanged -= ProfileInfo_RowChanged;
	    }

	    private void ProfileInfo_RowChanged(object sender, System.Data.DataRowChangeEventArgs e)
	    {
		    // Only a commit of this exact row instance triggers a reload. Changes to other
		    // profiles are ignored.
		    if (ReferenceEquals(e.Row, _profile) && e.Action == System.Data.DataRowAction.Commit)
		    {
			    Load();
		    }
	    }

		/// <summary>
		/// Copies every setting into the row and then calls AcceptChanges, so the row ends with no
		/// pending changes.
		/// </summary>
		public void Save()
		{
			if (_isLoading)
			{
				return;
			}

            if (_profile == null || _profile.RowState == System.Data.DataRowState.Deleted)
            {
                return;
            }

            _profile.ShowUnregisteredExtensions = ShowUnregisteredExtensions;
            // The sort mode is stored as its integer value, which matches the integer cases Load
            // switches on.
            _profile.PresenceColumnOrder = (int)SortMode;
            _profile.PresenceViewMode = PresenceViewMode.ToString();
            _profile.PresenceLayoutOrientation = PresenceLayoutOrientation.ToString();
            _profile.SwitchboardMode = SwitchboardMode.ToString();
            _profile.ActiveCallsFilter = ActiveCallsFilterOptions.Filter;
            _profile.HiddenGroups = _hiddenGroupsStorage.BuildHiddenGroupString();

            _profile.AcceptChanges();
		}

	    public HiddenGroupsStorage HiddenGroupsStorage
	    {
		    get { return _hiddenGroupsStorage; }
		    // Replacement is detected by reference, so any new storage instance raises the
		    // notification.
		    private set
		    {
				if (!ReferenceEquals(_hiddenGroupsStorage, value))
				{
					_hiddenGroupsStorage = value;
					OnPropertyChanged("HiddenGroupsStorage");
			    }
		    }
	    }

        /// <summary>
        /// An instance made this way has no profile, so its Save does nothing.
        /// </summary>
        public SwitchboardVM()
        {
        }

        public bool ShowUnregisteredExtensions
        {
            get
            {
                return _showUnregisteredExtensions;
            }
            set
            {
                if (_showUnregisteredExtensions != value)
                {
                    _showUnregisteredExtensions = value;

					OnPropertyChanged("ShowUnregisteredExtensions");
                }
            }
        }

        public ActiveCallsFilterOptions ActiveCallsFilterOptions
        {
            get
            {
                return _activeCallsFilter;
            }
            // A fresh options object always counts as a change because the comparison is by
            // reference, not by filter value.
            private set
            {
                if (!ReferenceEquals(_activeCallsFilter, value))
                {
                    _activeCallsFilter = value;

                    OnPropertyChanged("ActiveCallsFilterOptions");
                }
            }
        }

        public ViewMode PresenceViewMode
        {
            get
            {
                return _presenceViewMode;
            }
            set
            {
                if (_presenceViewMode != value)
                {
                    _presenceViewMode = value;

                    OnPropertyChanged("PresenceViewMode");
                }
            }
        }

        public Orientation PresenceLayoutOrientation
        {
            get
            {
                return _presenceLayoutOrientation;
            }
            set
            {
                if (_presenceLayoutOrientation != value)
                {
                    _presenceLayoutOrientation = value;

                    OnPropertyChanged("PresenceLayoutOrientation");
                }
            }
        }
        
        public SwitchboardMode SwitchboardMode
        {
            get
            {
                return _switchboardMode;
            }
            // Unlike the other settings, a new mode is saved to the profile immediately, before
            // listeners are notified.
            set
            {
                if (_switchboardMode != value)
                {
                    _switchboardMode = value;

                    Save();
                    OnPropertyChanged("SwitchboardMode");
                }
            }
        }

        public PresenceColumnOrder SortMode
        {
            get
            {
                return _sortMode;
            }
            set
            {
                if (_sortMode != value)
                {
                    _sortMode = value;

                    OnPropertyChanged("SortMode");
                }
            }
        }

        /// <summary>
        /// The filter and hidden groups are rebuilt from the source's values rather than shared, so
        /// later edits on one instance do not affect the other.
        /// </summary>
        public void CopyFrom(SwitchboardVM switchboard)
        {
            SwitchboardMode = switchboard.SwitchboardMode;
            SortMode = switchboard.SortMode;
            PresenceLayoutOrientation = switchboard.PresenceLayoutOrientation;
            PresenceViewMode = switchboard.PresenceViewMode;
            ShowUnregisteredExtensions = switchboard.ShowUnregisteredExtensions;
            ActiveCallsFilterOptions = new ActiveCallsFilterOptions(switchboard.ActiveCallsFilterOptions.Filter);
            HiddenGroupsStorage = new HiddenGroupsStorage(switchboard.HiddenGroupsStorage.BuildHiddenGroupString());
        }
    }
}
