using System;
using System.Collections.Generic;
using System.ComponentModel;
using _soldeLin.Helpers;
using _soldeLin.MyPhoneClient.Queue.DistinctQueueMember;
using _soldeLin.ViewModel;
using MyPhone.Notifications;
using DateTime = System.DateTime;

using System.Windows.Media;

namespace _soldeLin.MyPhoneClient.Queue
{
    /// <summary>
    /// One agent's state inside one queue; the same extension gets a separate instance for each
    /// queue it belongs to.
    /// </summary>
    public interface IQueueMember :
        IQueueMemberBase,
        IDisposable,
        INotifyPropertyChanged
    {
        /// <summary>
        /// AbandonedCalls and AnsweredCalls are display strings, not numbers; do not parse them for
        /// arithmetic.
        /// </summary>
        string AbandonedCalls { get; }
        /// <summary>
        /// Present only while the agent handles a queue call.
        /// </summary>
        IQueueActiveCall ActiveCall { get; }
        string AnsweredCalls { get; }
        /// <summary>
        /// Available and QueueStatus are separate flags; QueueStatusString is the text for
        /// QueueStatus.
        /// </summary>
        bool Available { get; }
        string ElapsedTime { get; }
        /// <summary>
        /// Numeric form of ElapsedTime, for sorting and comparison.
        /// </summary>
        long ElapsedTimeInSeconds { get; }
        string ExtensionNumber { get; }
        string FirstName { get; }
        int ID { get; }
        string LastName { get; }
        string OtherPartyName { get; }
        string ProfileName { get; }
        /// <summary>
        /// Links the member to its IQueueInfo by ID.
        /// </summary>
        int QueueID { get; }
        bool QueueStatus { get; }
        string QueueStatusString { get; }
        /// <summary>
        /// Gets state of queue member
        /// </summary>
        ActiveQueueCallState State { get; }
        /// <summary>
        /// Gets string representation of queue member state <see cref="State">Queue Member State</see>.
        /// </summary>
        string StateString { get; }
        /// <summary>
        /// Gets image representation of queue member <see cref="State">Queue Member State</see>.
        /// </summary>
        ImageSource StatusImage { get; }
        /// <summary>
        /// Gets string representation of date.
        /// </summary>
        string Time { get; }
        /// <summary>
        /// returns <see cref="FirstName"/> and <see cref="LastName"/> separated by space.
        /// </summary>
        string QueueFullName { get; }
        /// <summary>
        /// Returns time of last updating. Updates every time when queue statistic data is coming.
        /// </summary>
        DateTime TimeRaw { get; }
        /// <summary>
        /// used to update the queue member information/stat
        /// </summary>
        /// <param name="ag"></param>
        void Update(QueueAgent ag);

        /// <summary>
        /// Called when the owning queue's SortMode changes, so sort-dependent values get raised
        /// again.
        /// </summary>
        void OnSortModeChanged();
    }
}
