/*
 * Declares a disposable view model for a call in a queue. It holds the call's LocalConnection,
 * agent, other party, queue id and start time, plus a state with a display string and image.
 */
using _soldeLin.Helpers;
using MyPhone.Notifications;
using DateTime = System.DateTime;
using System;
using System.ComponentModel;
using System.Windows.Media;

namespace _soldeLin.ViewModel
{    

    public interface IQueueActiveCall : INotifyPropertyChanged, IDisposable
    {        
        string Agent { get; set; }
        string ElapsedTime { get; }
        int ID { get; set; }
        LocalConnection LocalConnection { get; set; }
        string OtherPartyNumber { get; set; }
        int QueueID { get; set; }
        DateTime StartedAt { get; set; }
        ActiveQueueCallState State { get; set; }
        ImageSource StateImage { get; }
        string StateString { get; }
    }
}
