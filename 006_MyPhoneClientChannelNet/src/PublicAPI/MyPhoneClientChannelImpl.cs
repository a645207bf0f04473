/*
 * Keeps a client-side picture of the signed-in user on top of the base channel: own extension
 * info, local and remote groups, parking lots and the extension directory. Each is fed by server
 * events and passed into a contact directory for name lookups. OnServerEvent sorts messages by
 * type, stores full updates as deep-cloned snapshots, merges partial ones through JoinTool.Merge,
 * and forwards most of them to the base. OnConnected only asks for own info. The channel counts as
 * connected, syncs time, fetches the directory and runs the base connected handling only after
 * both own info and local groups have arrived. OnDisconnected clears this state so the next
 * connection starts over, and getters hand out copies taken under per-item locks.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using MyPhone.Notifications;

namespace MyPhoneClientChannelNet.PublicAPI
{
    class MyPhoneClientChannelImpl: Implementation.ClientChannelImpl, IMyPhoneClientChannel
    {
        /// <summary>
        /// Null until the first full MyExtensionInfo and again after a disconnect. Together with
        /// localGroups it decides when the session counts as connected.
        /// </summary>
        MyExtensionInfo myInfo;
        Groups localGroups;
        /// <summary>
        /// Reassigned rather than mutated in RefreshExtensions, so readers take a copy under
        /// syncContactsAndExtensions.
        /// </summary>
        List<MyPhone.Notifications.ExtensionInfo> allExtensions = new List<MyPhone.Notifications.ExtensionInfo>();
        readonly List<Groups> remoteGroups = new List<Groups>();

        /// <summary>
        /// Each lock guards one piece of cached state, so updates to one kind of data do not block
        /// readers of another.
        /// </summary>
        readonly object syncLocGrp = new object();
        readonly object syncRemGrp = new object();
        readonly object syncMyInfo = new object();
        readonly object syncParkings = new object();
        readonly object syncContactsAndExtensions = new object();
        /// <summary>
        /// Set once both snapshots are in. It gates handling of directory and phone-book changes
        /// and the one-time connect steps, and it is cleared on disconnect.
        /// </summary>
        bool myConnected;
        TimeSync ts;
        Parkings parkings;

        /// <summary>
        /// Every use except LookupContactName goes through ?., so a null set through ContactDb only
        /// disables the feeding.
        /// </summary>
        IContactDb contactDb = new ContactDb(null);

        /// <summary>
        /// The TimeSync gets this channel as its owner. Its Refresh runs when the connected state
        /// is first reached.
        /// </summary>
        public MyPhoneClientChannelImpl(List<Uri> serverUris): base(serverUris) { ts = new TimeSync(this); }

        /// <summary>
        /// Names for numbers, fed from the groups, the extension directory and phone-book changes.
        /// The host may hand in one with a parent (such as its external contacts) before login.
        /// </summary>
        public IContactDb ContactDb
        {
            get { return contactDb; }
            set { contactDb = value; }
        }

        public string LookupContactName(string number, string defaultName)
        {
            // Reads the field once, so a concurrent set cannot swap it between the null check and
            // the call.
            IContactDb db = contactDb;
            if (db == null)
                throw new ContactDbNotSet("No contact directory set on the channel");
            return db.LookupContactName(number, defaultName);
        }

        /// <summary>
        /// The server of this protocol takes RequestControlCallRecording once the session is
        /// logged in.
        /// </summary>
        public bool IsRequestControlCallRecordingSupported()
        {
            return IsAuthenticated;
        }

        /// <summary>
        /// Disposes the base first and then drops the cached state. The contact directory itself is
        /// left as it is.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            lock (syncMyInfo)
                myInfo = null;
            lock (syncContactsAndExtensions)
                allExtensions.Clear();
            localGroups = null;
            remoteGroups.Clear();
        }

        /// <summary>
        /// Applies one directory change. An added or updated entry replaces the one with the same
        /// Id, so repeated Adds never duplicate.
        /// </summary>
        void ProcessExtensionsChanged(ResponseExtensionsChanged msg)
        {
            // The whole change runs under one lock, so the list and the contact directory stay in
            // step.
            lock (syncContactsAndExtensions)
            {
                if (msg.Update.Action == ActionType.Deleted)
                {
                    // Deleting an Id that is not in the list changes nothing.
                    int index = allExtensions.FindIndex(x => x.Id.Equals(msg.Update.Id));
                    if (index >= 0)
                    {
                        contactDb?.RemoveExtensionInfo(allExtensions[index]);
                        allExtensions.RemoveAt(index);
                    }
                }
                else if (msg.Update.Action >= ActionType.FullUpdate && msg.Update.Action <= ActionType.Updated)
                {
                    ExtensionInfo item = new ExtensionInfo();
                    item.Id = msg.Update.Id;
                    item.Type = msg.Type;
                    // The stored entry is marked FullUpdate whether the message was an add or an
                    // update.
                    item.Action = ActionType.FullUpdate;
                    item.Number = msg.Update.ExtensionNumber;
                    item.FirstName = msg.Update.FirstName;
                    item.LastName = msg.Update.LastName;
                    item.MobileNumber = msg.Update.Number;
                    item.EmailAddress = msg.Update.AddressNumberOrData5;
                    int index = allExtensions.FindIndex(x => x.Id.Equals(msg.Update.Id));
                    if (index >= 0)
                    {
                        // The directory gets a remove for the old entry before the add at the end.
                        // A new entry is appended, so Number order only returns with the next
                        // RefreshExtensions.
                        contactDb?.RemoveExtensionInfo(allExtensions[index]);
                        allExtensions[index] = item;
                    }
                    else
                        allExtensions.Add(item);
                    contactDb?.AddExtensionInfo(item);
                }
            }
        }

        protected override void OnServerEvent(ProtoBuf.IExtensible message)
        {
            // Directory changes are ignored until connected. A change without an Update body makes
            // the channel fetch that Type again in full.
            if (message is ResponseExtensionsChanged && this.myConnected)
            {
                ResponseExtensionsChanged update = (ResponseExtensionsChanged)message;
                if (update.Update != null)
                    ProcessExtensionsChanged(update);
                else
                    RefreshExtensions(update.Type);
                base.OnServerEvent(message);
                return;
            }

            if (message is ResponsePhonebookChanged && this.myConnected)
            {
                Contact c = ((ResponsePhonebookChanged)message).Update;
                if (c != null && c.Action == ActionType.Deleted)
                    contactDb?.RemoveContact(c);
                else if (c != null)
                    contactDb?.AddContact(c);
                base.OnServerEvent(message);
                return;
            }

            if (message is ResponseFile)
            {
                base.OnServerEvent(message);
                return;
            }

            // Parkings go to the base first and are then cached. A partial update that arrives
            // before any full one is dropped.
            if (message is Parkings)
            {
                base.OnServerEvent(message);
                lock (syncParkings)
                {
                    Parkings upd = message as Parkings;
                    if (upd.Action == ActionType.FullUpdate)
                        parkings = ProtoBuf.Serializer.DeepClone(upd);
                    else if (parkings != null)
                        JoinTool.Merge(ref parkings, upd);
                }
                return;
            }


            // Everything other than own info and groups passes straight through and skips the
            // connected check below.
            if (!(message is MyExtensionInfo) && !(message is Groups))
            {
                base.OnServerEvent(message);
                return;
            }

            if (message is MyExtensionInfo)
            {
                MyExtensionInfo info = message as MyExtensionInfo;
                // The first full MyExtensionInfo is only stored, while later ones are forwarded
                // before replacing the snapshot. A partial update that arrives before any snapshot
                // is dropped.
                if (info.Action == ActionType.FullUpdate)
                {
                    if (myInfo != null)
                        base.OnServerEvent(info);
                    lock (syncMyInfo)
                        myInfo = ProtoBuf.Serializer.DeepClone(info);
                }
                else if (myInfo != null)
                    PartialUpdate(info);
            }
            else if (message is Groups)
            {
                Groups grp = message as Groups;
                // Groups count as local when FromLocalPbx is true or BridgeNumber is empty.
                // Partial local updates and all remote groups go to PartialUpdate.
                if (grp.Action == ActionType.FullUpdate && 
                    ((grp.FromLocalPbx.HasValue && grp.FromLocalPbx.Value) || string.IsNullOrEmpty(grp.BridgeNumber)))
                {
                    // As with own info, the first full local Groups is absorbed without
                    // forwarding. Later ones swap the contact directory entries.
                    if (localGroups != null)
                    {
                        base.OnServerEvent(grp);
                        contactDb?.RemoveGroups(localGroups);
                    }
                    localGroups = ProtoBuf.Serializer.DeepClone(grp);
                    contactDb?.AddGroups(localGroups);
                }
                else
                    PartialUpdate(grp);
            }

            // Runs once per connection. TimeSync.Refresh and RefreshExtensions both call Request
            // and use its returned response before the base connected handling runs.
            if (myInfo != null && localGroups != null && !myConnected)
            {
                myConnected = true;
                ts.Refresh();
                RefreshExtensions();
                base.OnConnected();
            }
        }

        /// <summary>
        /// Always forwarded. The merge is checked again under the lock because OnDisconnected may
        /// clear myInfo.
        /// </summary>
        void PartialUpdate(MyExtensionInfo _myInfo)
        {
            base.OnServerEvent(_myInfo);
            lock (syncMyInfo)
                if (myInfo != null)
                    JoinTool.Merge(ref myInfo, _myInfo);
        }

        void PartialUpdate(Groups upd)
        {
            if ((upd.FromLocalPbx != null && upd.FromLocalPbx.Value) || string.IsNullOrEmpty(upd.BridgeNumber))
            {
                // Partial local updates before any full local Groups are ignored.
                if (localGroups == null)
                    return;
                // A delete or a disallowed update drops the local groups until the next full
                // update.
                if (upd.Action == ActionType.Deleted || (upd.IsAllowed != null && !upd.IsAllowed.Value))
                {
                    contactDb?.RemoveGroups(localGroups);
                    localGroups = null;
                    return;
                }
                lock (syncLocGrp)
                    localGroups = UpdateGroup(localGroups, upd);
            }
            else
            {
                // Remote groups are keyed by BridgeNumber.
                Groups existing = remoteGroups.Find(x => x.BridgeNumber.Equals(upd.BridgeNumber));
                if (existing == null)
                {
                    // An unknown bridge is added only on an allowed FullUpdate. Partial updates
                    // for unknown bridges are dropped.
                    if (upd.Action == ActionType.FullUpdate)
                    {
                        if (upd.IsAllowed != null && !upd.IsAllowed.Value)
                            return;
                        base.OnServerEvent(upd);
                        lock (syncRemGrp)
                            remoteGroups.Add(ProtoBuf.Serializer.DeepClone(upd));
                        contactDb?.AddGroups(upd);
                    }
                }
                else if (upd.Action != ActionType.Deleted && (upd.IsAllowed == null || upd.IsAllowed.Value))
                    lock (syncRemGrp)
                        remoteGroups[remoteGroups.IndexOf(existing)] = UpdateGroup(existing, upd);
                else
                {
                    // A delete or disallowed update for a known bridge is forwarded, then removed
                    // from the list and from the contact directory.
                    base.OnServerEvent(upd);
                    lock (syncRemGrp)
                        remoteGroups.Remove(existing);
                    contactDb?.RemoveGroups(existing);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the merged copy: a full update replaces the object, so callers store the result.
        /// </summary>
        Groups UpdateGroup(Groups full, Groups upd)
        {
            // Forwards the update itself, so the update paths in PartialUpdate do not forward
            // again.
            base.OnServerEvent(upd);
            Groups old = full;
            JoinTool.Merge(ref full, upd);
            // The reference changes only when Merge replaced the whole object. Then the directory
            // gets a remove and an add, and otherwise it receives just the delta.
            if (full != old)
            {
                contactDb?.RemoveGroups(old);
                contactDb?.AddGroups(full);
            }
            else
                contactDb?.UpdateGroups(full, upd);
            return full;
        }

        /// <summary>
        /// Clears myConnected and all cached user state before the base handling, so the next
        /// connect repeats the full start-up sequence.
        /// </summary>
        protected override void OnDisconnected()
        {
            myConnected = false;
            lock (syncMyInfo)
                myInfo = null;
            localGroups = null;
            remoteGroups.Clear();
            lock (syncContactsAndExtensions)
                allExtensions.Clear();
            contactDb?.Clear();
            base.OnDisconnected();
        }

        /// <summary>
        /// The base connected handling is not called here. OnServerEvent calls it once own info and
        /// local groups are both present, and a failure to send is reported through OnError.
        /// </summary>
        protected override void OnConnected()
        {
            try
            {
                BeginRequest(new RequestMyInfo(), null, null);
            }
            catch (Exception ex)
            {
                OnError(new Interfaces.ChannelErrorArgs("MyPhoneClientChannelImpl.OnConnected", ex, null));
            }
        }

        /// <summary>
        /// With no type, fetches every extension and replaces the list sorted by Number. With a
        /// type, swaps in matching Ids and re-sorts, for example [100,102] with 102 renumbered to
        /// 101 gives [100,101]. A null response changes nothing.
        /// </summary>
        void RefreshExtensions(DnType? type=null)
        {
            MyPhone.Notifications.ResponseGetExtensions ext = Request(new MyPhone.Notifications.RequestGetExtensions() { Type = type }) as ResponseGetExtensions;
            if (ext != null)
            {
                lock (syncContactsAndExtensions)
                {
                    foreach (var item in ext.Items)
                        contactDb?.AddExtensionInfo(item);
                    if (!type.HasValue)
                        allExtensions = ext.Items.OrderBy(x => x.Number).ToList();
                    else
                    {
                        foreach (var item in ext.Items)
                        {
                            allExtensions.RemoveAll(x => x.Id == item.Id);
                            allExtensions.Add(item);
                        }
                        allExtensions = allExtensions.OrderBy(x => x.Number).ToList();
                    }
                }
            }
        }

        public MyPhone.Notifications.Parkings Parkings
        {
            get
            {
                // The unlocked null check is a fast path and is repeated under the lock. The deep
                // clone keeps caller changes out of the cache.
                if (this.parkings == null)
                    return null;
                lock (syncParkings)
                {
                    if (this.parkings == null)
                        return null;
                    return ProtoBuf.Serializer.DeepClone(parkings);
                }
            }
        }

        public MyExtensionInfo MyInfo
        {
            get
            {
                // Same pattern as Parkings.
                if (myInfo == null)
                    return null;
                lock (syncMyInfo)
                {
                    if (myInfo == null)
                        return null;
                    return ProtoBuf.Serializer.DeepClone(myInfo);
                }
            }
        }

        public IList<ExtensionInfo> AllExtensions
        {
            get
            {
                // A new list holding the same ExtensionInfo objects, not clones.
                lock (syncContactsAndExtensions)
                    return allExtensions.ToList();
            }
        }

        public Groups LocalGroups
        { 
            get
            {
                if (localGroups == null)
                    return null;
                lock (syncLocGrp)
                    return ProtoBuf.Serializer.DeepClone(localGroups);
            }
        }

        public IEnumerable<Groups> RemoteGroups
        {
            get
            {
                if (remoteGroups == null)
                    return remoteGroups;
                lock (syncRemGrp)
                {
                    List<Groups> groups = new List<Groups>();
                    // Each remote group is deep-cloned under the lock, so the caller gets a
                    // snapshot.
                    foreach (var item in remoteGroups)
                        groups.Add(ProtoBuf.Serializer.DeepClone(item));
                    return groups;
                }
            }
        }

        public TimeSync ServerSynchronization
        {
            // The same instance for the channel's whole lifetime.
            get { return ts; }
        }

        public string EndpointAddress
        {
            get
            {
                // Empty until a server URI has been chosen.
                if (this.ServerUri == null)
                    return "";
                return this.ServerUri.ToString();
            }
        }

        public string EndpointDescription
        {
            get
            {
                if (this.ServerUri != null)
                    return this.ServerUri.ToString();
                // Before a server is chosen, lists every candidate URI separated by "; ".
                return "endpoint not selected yet from='" + string.Join("; ", this.Uris.Select(u => u.ToString())) + "'";
            }
        }

        public bool HasParkAccess
        {
            get
            {
                // True only when a cached parkings snapshot has at least one item.
                lock (syncParkings)
                    return parkings != null && parkings.Items != null && parkings.Items.Count > 0;
            }
        }
    }
}
