/*
 * Holds one MyPhoneLocalConnection per connection Id in an observable collection, so bound views
 * see each change. AddMyPhoneLocalConnection builds an entry from a full LocalConnection
 * notification. UpdateLocalConnection applies later partial notifications, where null fields mean
 * "unchanged". An update also marks a connection established and starts the timer of the call slot
 * that Biz holds for it. Lookups go by Id, call id string or tag, and RemoveLocalConnection and
 * Clear drop entries.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using _soldeLin.Collections;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;
using MyPhone.Notifications;
using _soldeLin.Model;
using DateTime = System.DateTime;

namespace _soldeLin.MyPhoneClient.MyConnections
{
    // this is mostly wrapper on top of the list in BIZ
    // it should not store any app logic
    // it just stores the status of the connections and provide filtering for such connections
    // the clients of this type are actually scanning this list with the connections and 
    // draw / modify / delete appropriate slots on the dialpad

    public class MyConnectionsVM : IMyConnectionsVM
    {
        readonly ValueObservableCollection<MyPhoneLocalConnection> _localConnections = new ValueObservableCollection<MyPhoneLocalConnection>();

        public ObservableCollection<MyPhoneLocalConnection> MyPhoneLocalConnections
        {
            get { return _localConnections; }
        }

        public MyPhoneLocalConnection GetLocalConnectionById(int id)
        {
            // Linear scan; null when the Id is not present.
            return MyPhoneLocalConnections.FirstOrDefault(x => x.ID == id);
        }

        public MyPhoneLocalConnection GetLocalConnectionByCallIdStr(string callIdStr)
        {
            // Null or empty keys return null at once instead of matching entries whose value is
            // empty.
            if (!String.IsNullOrEmpty(callIdStr))
            {
                return MyPhoneLocalConnections.FirstOrDefault(x => x.CallIdStr == callIdStr);
            }
            return null;
        }

        public MyPhoneLocalConnection GetLocalConnectionByTcxTag(string tcxTag)
        {
            if (!String.IsNullOrEmpty(tcxTag))
            {
                return MyPhoneLocalConnections.FirstOrDefault(x => x.Tag3CX == tcxTag);
            }
            return null;
        }

        /// <summary>
        /// Id, CallId, State, OwnerType and CallCapabilitiesMask are read with .Value, so a
        /// notification used for creation must carry all five.
        /// </summary>
        MyPhoneLocalConnection _GetNewMyPhoneLocalConnection(LocalConnection localConnection)
        {
            // Without StartedAt, the moment the entry is created stands in as the start time.
            DateTime startTime = DateTime.Now;
            if (localConnection.StartedAt != null)
            {
                // StartedAt is in server time; ServerSynchronization shifts it to client time,
                // which is then converted to local time.
                startTime = App.Channel.ServerSynchronization.ToClientTime((DateTime) localConnection.StartedAt).ToLocalTime();
            }
            return new MyPhoneLocalConnection(
                localConnection.Id.Value,
                localConnection.CallId.Value, 
                localConnection.OtherPartyDisplayName,
                localConnection.OtherPartyCallerId,
                startTime,
                localConnection.State.Value,
                localConnection.OwnerDn,
                localConnection.OwnerType.Value,
                localConnection.CallCapabilitiesMask.Value,
                localConnection.CalcCallIdStr(),
                localConnection.DeviceContact,
				localConnection.tag3cx);
        }

        /// <summary>
        /// Idempotent by Id: a second add returns the existing entry unchanged and ignores the new
        /// notification's fields.
        /// </summary>
        public MyPhoneLocalConnection AddMyPhoneLocalConnection(LocalConnection localConnection)
        {
            var existing = GetLocalConnectionById(localConnection.Id.Value);
            if (existing != null)
            {
                return existing; // You can't add local connections twice...
            }

            var c = _GetNewMyPhoneLocalConnection(localConnection);
            _localConnections.Add(c);
            return c;
        }

        /// <summary>
        /// Updates for an Id not in the list are dropped.
        /// </summary>
        public void UpdateLocalConnection(LocalConnection localConnection)
        {
            var connection = GetLocalConnectionById(localConnection.Id.Value);
            if (connection != null)
            {
                // The established check runs before State is copied and reads the incoming state.
                // An AnsweredAt value always marks the connection established. Without it, only
                // the first Connected update does so, and later ones leave the established time
                // alone.
                if (localConnection.AnsweredAt != null)
                    SetEstablishedAndStartTimer(connection);
                else if (!connection.WasCallEstablished && localConnection.State == LocalConnectionState.Connected)
                    SetEstablishedAndStartTimer(connection);

                // Each field is copied only when present, so a partial notification leaves the
                // other fields as they were.
                if (localConnection.State != null)
                    connection.State = (LocalConnectionState)localConnection.State;
                if (localConnection.CallCapabilitiesMask != null)
                    connection.CallCapabilities = (int)localConnection.CallCapabilitiesMask;
                if (localConnection.OtherPartyDisplayName != null)
                    connection.OtherPartyDisplayName = localConnection.OtherPartyDisplayName;
                if (localConnection.OtherPartyCallerId != null)
                    connection.OtherPartyCallerID = localConnection.OtherPartyCallerId;
	            if (localConnection.tag3cx != null)
		            connection.Tag3CX = localConnection.tag3cx;
                if (localConnection.Recording != null)
                    connection.Recording = (bool)localConnection.Recording;
                if (localConnection.RecordingPaused != null)
                    connection.RecordingPaused = (bool)localConnection.RecordingPaused;
            }
        }

        public void RemoveLocalConnection(MyPhoneLocalConnection localConnection)
        {
            // Removal is by object reference from the collection; a null argument is ignored.
            if (localConnection != null) _localConnections.Remove(localConnection);
        }

        /// <summary>
        /// The connection flags are set even when no call slot has that slot number; the timer
        /// starts only when one exists.
        /// </summary>
        void SetEstablishedAndStartTimer(MyPhoneLocalConnection localConnection)
        {
            if (localConnection != null)
            {
                localConnection.WasCallEstablished = true;
                localConnection.CallEstablishedTime = DateTime.Now;

                // Slot lookup uses the slot number stored on the connection, so it is found only
                // after a slot has been allotted.
                CallSlot callSlot = Biz.Instance.GetCallSlotByNumber(localConnection.AllotedSlotNumber);
                if (callSlot != null)
                {
                    callSlot.IsCallEstablished = true;
                    callSlot.establishedTime = localConnection.CallEstablishedTime;
                    callSlot.StartCallTimer();
                }
            }
        }

        /// <summary>
        /// Removes every entry, with no per-connection cleanup.
        /// </summary>
        public void Clear()
        {
            _localConnections.Clear();
        }
    }
}
