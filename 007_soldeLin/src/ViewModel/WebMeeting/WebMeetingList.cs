using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using _soldeLin.AppWindows;
using _soldeLin.Helpers;
using _soldeLin.Helpers.Concurrent;
using _soldeLin.Interfaces;
using Telerik.Windows.Controls;

namespace _soldeLin.ViewModel.WebMeeting
{
    /// <summary>
    /// The user's scheduled web meetings as the list view shows them; Items is replaced as a
    /// whole when the server's list arrives. DeleteMeeting takes the selected meetings.
    /// </summary>
    public class WebMeetingList : BaseNotifyPropertyChanged, IWebMeetingList
    {
        private IObservableList<IWebMeetingInfo> _items = new ObservableList<IWebMeetingInfo>();

        public WebMeetingList()
        {
            DeleteMeeting = new DelegateCommand(Delete);
        }

        public IObservableList<IWebMeetingInfo> Items
        {
            get { return _items; }
            set { SetField(ref _items, value ?? new ObservableList<IWebMeetingInfo>(), "Items"); }
        }

        public ICommand DeleteMeeting { get; private set; }

        /// <summary>
        /// Disables each selected meeting on the web meeting server, one after the other, and
        /// stops at the first failure; the ones deleted leave the list, a failure is shown.
        /// </summary>
        private void Delete(object selection)
        {
            var meetings = selection is IEnumerable ? ((IEnumerable)selection).OfType<IWebMeetingInfo>().ToList() : new List<IWebMeetingInfo>();
            if (meetings.Count == 0)
            {
                return;
            }
            var deleted = new List<IWebMeetingInfo>();
            RequestHelper.RunWebMeetingRequestAsync((argument, busyIndicator) =>
            {
                foreach (var meeting in meetings)
                {
                    var response = WebMeetingOperations.DeleteMeeting(meeting.MasterKey);
                    if (!response.Success)
                    {
                        return response;
                    }
                    deleted.Add(meeting);
                }
                return new Response { Success = true };
            }, null, response =>
            {
                foreach (var meeting in deleted)
                {
                    Items.Remove(meeting);
                }
                if (response != null && !response.Success)
                {
                    new MessageWindow(Application.Current.TryFindResource("MainTitle").ToString(), response.Message,
                        Application.Current.MainWindow).Show();
                }
            }, Application.Current.TryFindResource("Msg_SendingRequest").ToString());
        }
    }
}
