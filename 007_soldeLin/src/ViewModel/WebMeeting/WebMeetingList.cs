using _soldeLin.Helpers.Concurrent;
using _soldeLin.Interfaces;

namespace _soldeLin.ViewModel.WebMeeting
{
    /// <summary>
    /// The user's scheduled web meetings as the list view shows them; Items is replaced as a
    /// whole when the server's list arrives.
    /// </summary>
    public class WebMeetingList : BaseNotifyPropertyChanged, IWebMeetingList
    {
        private IObservableList<IWebMeetingInfo> _items = new ObservableList<IWebMeetingInfo>();

        public IObservableList<IWebMeetingInfo> Items
        {
            get { return _items; }
            set { SetField(ref _items, value ?? new ObservableList<IWebMeetingInfo>(), "Items"); }
        }
    }
}
