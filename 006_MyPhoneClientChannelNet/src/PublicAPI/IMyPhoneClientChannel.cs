/*
 * Combines IClientChannel's request, login and connection contract with disposal and contact
 * search, and adds read-only views of extensions, groups, parkings, park access and server time
 * sync.
 */
using System;
using System.Collections.Generic;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.Interfaces;

namespace MyPhoneClientChannelNet.PublicAPI
{
    public interface IMyPhoneClientChannel : IClientChannel, IDisposable, IContactSearchable
    {
        MyExtensionInfo MyInfo { get; }
        IList<ExtensionInfo> AllExtensions { get; }
        Groups LocalGroups { get; }
        /// <summary>
        /// Local groups are exposed as one Groups object, while remote groups come as a sequence of
        /// them.
        /// </summary>
        IEnumerable<Groups> RemoteGroups { get; }
        Parkings Parkings { get; }
        bool HasParkAccess { get; }
        TimeSync ServerSynchronization { get; }
        string EndpointDescription { get; }
        string EndpointAddress { get; }
        /// <summary>
        /// Directory behind LookupContactName; a null one makes lookups throw ContactDbNotSet.
        /// </summary>
        IContactDb ContactDb { get; set; }
        bool IsRequestControlCallRecordingSupported();
    }
}
