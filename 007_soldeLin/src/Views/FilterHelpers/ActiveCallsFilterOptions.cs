/*
 * Holds six checkable filter options for active calls and exposes each one as a Hide flag, which
 * is the inverse of that option's IsChecked state. Each FilterOption gets a reference back to this
 * object, an integer cast from ActiveCallsFilterSetting and a label key. Options keeps them in a
 * fixed order, and that order is the one used for the summary Text. The Filter integer is stored
 * as given and is not recomputed from the options here. NotifyFilterChanged announces only Text,
 * so bound summaries refresh after an option changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace _soldeLin.Views.FilterHelpers
{
    public class ActiveCallsFilterOptions : IFilterOptions, INotifyPropertyChanged
    {
        readonly FilterOption _showExternalRingingCalls;
        readonly FilterOption _showParkedCalls;
        readonly FilterOption _showExternalConnectedCalls;
        readonly FilterOption _showInternalConnectedCalls;
        readonly FilterOption _showIVRCalls;
        readonly FilterOption _showQueueCalls;
        public List<FilterOption> Options { get; set; }

        public string Text
        {
            // Joins the labels of checked options in Options order, separated by ", ". With no
            // option checked the result is an empty string.
            get { return string.Join(", ", from o in Options where o.IsChecked select o.Label); }
        }
        int _filter;

        public ActiveCallsFilterOptions(int filter)
        {
            _filter = filter;

            _showExternalRingingCalls = new FilterOption(this, (int)ActiveCallsFilterSetting.ShowRingingExternalCalls, "ShowRingingExternalCalls");
            _showParkedCalls = new FilterOption(this, (int)ActiveCallsFilterSetting.ShowParkedCalls, "ShowParkedCalls");
            _showExternalConnectedCalls = new FilterOption(this, (int)ActiveCallsFilterSetting.ShowExternalConnectedCalls, "ShowExternalConnectedCalls");
            _showInternalConnectedCalls = new FilterOption(this, (int)ActiveCallsFilterSetting.ShowInternalConnectedCalls, "ShowInternalConnectedCalls");
            _showIVRCalls = new FilterOption(this, (int)ActiveCallsFilterSetting.ShowIVRCalls, "ShowIVRCalls");
            _showQueueCalls = new FilterOption(this, (int)ActiveCallsFilterSetting.ShowQueueCalls, "ShowQueueCalls");
            // The order of this list sets the order of the labels in Text.
            Options = new List<FilterOption> { _showExternalRingingCalls, _showParkedCalls, _showExternalConnectedCalls, _showInternalConnectedCalls, _showIVRCalls, _showQueueCalls };
        }

        public int Filter
        {
            get { return _filter; }
            set
            {
                _filter = value;
            }
        }

        public bool HideExternalRingingCalls
        {
            get { return !_showExternalRingingCalls.IsChecked; }
        }

        public bool HideParkedCalls
        {
            get { return !_showParkedCalls.IsChecked; }
        }

        public bool HideExternalConnectedCalls
        {
            get { return !_showExternalConnectedCalls.IsChecked; }
        }

        public bool HideInternalConnectedCalls
        {
            get { return !_showInternalConnectedCalls.IsChecked; }
        }

        public bool HideIVRCalls
        {
            get { return !_showIVRCalls.IsChecked; }
        }

        public bool HideQueueCalls
        {
            get { return !_showQueueCalls.IsChecked; }
        }

        /// <summary>
        /// Only Text is announced; the Hide properties raise no change notification of their own.
        /// </summary>
        public void NotifyFilterChanged()
        {
            OnPropertyChanged("Text");
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called with no argument, the name is null, which WPF bindings treat as "all properties
        /// changed".
        /// </summary>
        public virtual void OnPropertyChanged(string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
