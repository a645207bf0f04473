/*
 * Holds the bindable list of recordings. Assigning a new collection raises AllRecordings so bound
 * views pick it up, while adds and removes inside it are reported by the ObservableCollection
 * itself.
 */
using System.Collections.ObjectModel;
using _soldeLin.Interfaces;
using MyPhoneClientChannelNet.Interfaces;
using MyPhone;
using MyPhone.Notifications;
using ProtoBuf;
using _soldeLin.ViewModel;
using _soldeLin.Model;
using Microsoft.Win32;
using System.Windows;
using Telerik.Windows.Controls;
using System.Windows.Threading;
using System.Runtime.Serialization.Json;
using System.Timers;
using Microsoft.Lync.Model;

namespace _soldeLin.ViewModel
{
    public class RecordingsVM : BaseNotifyPropertyChanged
    {
        /// <summary>
        /// Starts out empty rather than null, so bindings have a list before any is assigned.
        /// </summary>
        private ObservableCollection<IRecordingInfo> _recordingsCollection = new ObservableCollection<IRecordingInfo>();

        public ObservableCollection<IRecordingInfo> AllRecordings
        {
            get { return _recordingsCollection; }
            set { _recordingsCollection = value; this.OnPropertyChanged("AllRecordings"); }
        }
    }
}
