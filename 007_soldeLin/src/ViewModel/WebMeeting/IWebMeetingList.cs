/*
 * Bindable wrapper around the observable list of meeting summaries.
 */
using _soldeLin.Helpers.Concurrent;
using System.ComponentModel;

namespace _soldeLin.ViewModel.WebMeeting
{
    public interface IWebMeetingList : INotifyPropertyChanged
    {
        IObservableList<IWebMeetingInfo> Items { get; set; }
    }
}
