/*
 * Declares the view model of one active call built from LocalConnection data. The CreateActiveCall
 * delegate builds it from one connection, Update applies later connections, Deleted takes an id,
 * and Dispose ends it. It also reports identity and property changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using MyPhone.Notifications;
using DateTime = System.DateTime;
using _soldeLin.Collections;
using _soldeLin.MyPhoneClient.ActiveCalls;

namespace _soldeLin.ViewModel
{
    public delegate IActiveCallInfo CreateActiveCall(LocalConnection lc);

    public interface IActiveCallInfo : 
        INotifyPropertyChanged, 
        INotifyIdentityChanged
    {
        string CallDetails { get; }
        string Callee { get; set; }
        DnType CalleeType { get; }
        string Caller { get; set; }
        DnType CallerType { get; }
        bool CanShow { get;}
        /// <summary>
        /// Gets all connections of this call. This is a live list.
        /// </summary>
        List<LocalConnection> Connections { get; }
        string Duration { get; }
        bool IsMyCall { get; }
        List<string> Participants { get; }
        LocalConnectionState RawState { get; set; }
        DateTime StartedAt { get; set; }
        ActiveCallState State { get; }        

        bool Deleted(int id);
        /// <summary>
        /// Dispose is declared directly, not through IDisposable, so a using statement does not
        /// accept this interface type.
        /// </summary>
        void Dispose();
        void Update(LocalConnection lc);
    }
}
