using System.Collections.ObjectModel;
using _soldeLin.Interfaces;
using HWebClientNet;
using MyPhoneClientChannelNet.Interfaces;
using MyPhone;
using MyPhone.Notifications;
using ProtoBuf;
using _soldeLin.ViewModel;
using _soldeLin.Model;
using Microsoft.Win32;
using System.Windows;
using QuickConverter;
using _soldeLin.Util;
using Telerik.Windows.Controls;
using System.Windows.Threading;
using System.Runtime.Serialization.Json;
using HidTelephonyManager;
using System.Timers;
using QuickConverter.EquationTokenizer.ExpressionTokens;
using Microsoft.Lync.Model;
using Microsoft.Lync.Model.Conversation;
using Microsoft.Lync.Model.Group;
using Microsoft.Lync.Model.Extensibility;
using Namespace3CXTransferForLync;
using MyPhone.Notifications.Core;
using MyPhone.SharePoint;
using MyPhone.Notifications.Lync;
using Microsoft.Lync.Model.Conversation.AudioVideo;

namespace _soldeLin.ViewModel
{
    /// <summary>
    /// Holds the recordings list for binding; replacing the whole collection raises a change
    /// notice, but edits to the collection raise only the collection's own events.
    /// </summary>
    public class RecordingsVM : BaseNotifyPropertyChanged
    {
        private ObservableCollection<IRecordingInfo> _recordingsCollection = new ObservableCollection<IRecordingInfo>();

        public ObservableCollection<IRecordingInfo> AllRecordings
        {
            get { return _recordingsCollection; }
            // Raised after the field is set so bound views read the new collection.
            set { _recordingsCollection = value; this.OnPropertyChanged("AllRecordings"); }
        }
    }
}
