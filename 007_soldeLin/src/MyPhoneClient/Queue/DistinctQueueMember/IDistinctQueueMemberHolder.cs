/*
 * Declares a disposable holder exposing distinct queue members as an observable collection.
 */
using System;
using System.Collections.ObjectModel;

namespace _soldeLin.MyPhoneClient.Queue.DistinctQueueMember
{
    public interface IDistinctQueueMemberHolder : IDisposable
    {
        ObservableCollection<IDistinctQueueMemberVM> DistinctMembers { get; }
    }
}
