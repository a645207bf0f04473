/*
 * Declares the view model over all queues. Channel messages go to ProcessNotification. It exposes
 * the per-queue infos, a list of distinct queue members, overall wallboard statistics, and events
 * raised when queue members are added or removed.
 */
using System;
using System.Collections.Generic;
using _soldeLin.MyPhoneClient.Queue.DistinctQueueMember;
using _soldeLin.MyPhoneClient.Queue.QueueStatistic;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.PublicAPI;
using ProtoBuf;
using _soldeLin.Collections;
using _soldeLin.Helpers;

namespace _soldeLin.MyPhoneClient.Queue
{
    public interface IQueuesVM
    {
        IEnumerable<IQueueInfo> QueueInfo { get; }
        OverallQueuesStatisticVM WallboardQueuesStatistic { get; }
        IList<IDistinctQueueMemberVM> DistinctQueueMembers { get; }
        
        void ProcessNotification(IMyPhoneClientChannel channel, IExtensible message);

        bool IsParticipating { get; set; }

        bool IsProfessionalLicense { get; set; }

        event EventHandler<QueueMemberEventArgs> QueueMemberAdded;

        event EventHandler<QueueMemberEventArgs> QueueMemberRemoved;
    }
}
