/*
 * Declares the per-queue view model. It extends the queue statistics contract with id, number,
 * name, active calls and members. New statistics are applied through UpdateStat. It raises
 * property change notifications and is disposable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using _soldeLin.Collections;
using _soldeLin.Helpers;
using _soldeLin.MyPhoneClient.Queue.QueueStatistic;
using _soldeLin.ViewModel;
using MyPhone.Notifications;

namespace _soldeLin.MyPhoneClient.Queue
{
    public interface IQueueInfo : IQueueStatisticVM, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Settable, so the whole active-call collection can be replaced, not only changed in
        /// place.
        /// </summary>
        ValueObservableCollection<IQueueActiveCall> ActiveCalls { get; set; }
        int CallNotifyState { get; set; }
        string FullName { get; set; }
        int ID { get; set; }
        string Number { get; set; }
        IList<IQueueMember> QueueMembers { get; }
        /// <summary>
        /// applies the received data onto the this queue information
        /// </summary>
        /// <param name="qStat"></param>
        void UpdateStat(QueueStatistics qStat);
        PresenceColumnOrder SortMode { get; }

        bool IsParticipating { get; set; }
        bool IsProfessionalLicense { get; set; }
    }
}
