/*
 * Declares a queue-member view model that collects IQueueMember entries added and removed one at a
 * time through AddQueueMember and RemoveQueueMember. HasAnyMembers tells whether any remain. It
 * also exposes display strings for calls, status and time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;
using System.Windows.Media;

namespace _soldeLin.MyPhoneClient.Queue.DistinctQueueMember
{
    public interface IQueueMemberBase
    {
        /// <summary>
        /// This is the only settable member in either interface here.
        /// </summary>
        IDistinctUserPresence DistinctPresence { get; set; }
        string ExtensionFullName { get; }
    }

    public interface IDistinctQueueMemberVM : IQueueMemberBase, INotifyPropertyChanged, IDisposable
    {
        string ExtensionNumber { get; }
        bool Available { get; }
        /// <summary>
        /// Call counts are exposed as strings, not numbers.
        /// </summary>
        string AnsweredCalls { get; }
        string AbandonedCalls { get; }
        bool QueueStatus { get; }
        string QueueStatusString { get; }
        string Time { get; }
        string ElapsedTime { get; }
        
        ImageSource StatusImage { get; }
                
        void AddQueueMember(IQueueMember qm);
        void RemoveQueueMember(IQueueMember qm);

        bool HasAnyMembers();
    }
}
