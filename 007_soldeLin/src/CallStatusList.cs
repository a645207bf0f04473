/*
 * Keeps the current calls in a dictionary keyed by the server connection id and applies each
 * LocalConnection notification to it. Inserted creates a new CallStatusImpl, Updated merges the
 * fields that are present into the stored one, and Deleted marks it Finished and removes it. Each
 * returns the affected object so CallHandler can fire it. The tag lookup and the update path
 * return the stored objects themselves, while GetCallStatusList returns copies.
 */
using System.Collections.Generic;
using MyPhone.Notifications;
using MyPhonePlugins;
using CallState = MyPhonePlugins.CallState;
using _soldeLin.Plugins;
using System.Linq;

namespace _soldeLin
{
    class CallStatusList
    {
        /// <summary>
        /// Guards the dictionary only. Objects returned from it are changed afterwards by
        /// CallHandler under its own lock.
        /// </summary>
        private readonly object _sync = new object();
        private readonly Dictionary<int, CallStatusImpl> idToCallStatus = new Dictionary<int, CallStatusImpl>();

        public IList<CallStatusImpl> GetCallStatusList()
        {
            lock (_sync)
            {
                // The clones are taken inside the lock, so the list reflects a single moment and
                // later updates do not show through.
                return idToCallStatus.Values.Select(x=> x.DeepClone()).ToList();
            }
        }

        public CallStatusImpl GetCallStatus(string tag3CX)
        {
            lock (_sync)
            {
                // This is a linear search: when several calls share a tag, the first in dictionary
                // order is returned, and null comes back when none matches.
                return idToCallStatus.Values.FirstOrDefault(x=> x.tag3cx == tag3CX);
            }
        }

        public CallStatusImpl GetCallStatus(LocalConnection connection)
        {
            lock (_sync)
            {
                if (connection.Action == ActionType.Inserted)
                {
                    CallStatusImpl newCall = new CallStatusImpl(connection);
                    // An insert with an id that is already stored replaces the old object, so
                    // earlier references no longer follow that connection.
                    idToCallStatus[connection.Id.Value] = newCall;
                    return newCall;
                }
                else if (connection.Action == ActionType.Deleted)
                {
                    if (idToCallStatus.ContainsKey(connection.Id.Value))
                    {
                        CallStatusImpl removed = idToCallStatus[connection.Id.Value];
                        // The object is returned after removal with State set to Finished, so
                        // subscribers still receive the final state of the call.
                        removed.State = CallState.Finished;
                        idToCallStatus.Remove(connection.Id.Value);
                        return removed;
                    }
                }
                else if (connection.Action == ActionType.Updated)
                {
                    if (idToCallStatus.ContainsKey(connection.Id.Value))
                    {
                        CallStatusImpl changed = idToCallStatus[connection.Id.Value];
                        // Only fields present in the update overwrite stored values, and a null
                        // field keeps the old value. Example: an update carrying only State =
                        // Connected sets State to Talking and leaves names, numbers and direction
                        // unchanged.
                        string newCallId = connection.CalcCallIdStr();
                        if (newCallId != null)
                            changed.CallID = newCallId;
                        if (connection.State.HasValue)
                        {
                            switch (connection.State.Value)
                            {
                                case LocalConnectionState.Connected:
                                    changed.State = CallState.Talking;
                                    break;
                                case LocalConnectionState.WaitingForNewParty:
                                    changed.State = CallState.Setup;
                                    break;
                                case LocalConnectionState.Dialing:
                                    changed.State = CallState.Dialing;
                                    break;
                                case LocalConnectionState.Ringing:
                                    changed.State = CallState.Ringing;
                                    break;
                                default:
                                    changed.State = CallState.Unknown;
                                    break;
                            }
                        }
                        // Unlike the constructor, this path keeps the previous originator type
                        // when the update has none, instead of resetting it to None.
                        if (connection.OriginatorType.HasValue)
                        {
                            switch (connection.OriginatorType.Value)
                            {
                                case DnType.Conference:
                                    changed.OriginatorType = OriginatorType.Conference;
                                    break;
                                case DnType.Extension:
                                    changed.OriginatorType = OriginatorType.Extension;
                                    break;
                                case DnType.Queue:
                                    changed.OriginatorType = OriginatorType.Queue;
                                    break;
                                case DnType.RingGroup:
                                    changed.OriginatorType = OriginatorType.RingGroup;
                                    break;
                                case DnType.ExternalLine:
                                    changed.OriginatorType = OriginatorType.External;
                                    break;
                                case DnType.IVR:
                                    changed.OriginatorType = OriginatorType.IvrApplication;
                                    break;
                                case DnType.Parking:
                                    changed.OriginatorType = OriginatorType.External;
                                    break;
                                case DnType.SpecialMenu:
                                    changed.OriginatorType = OriginatorType.VoiceMail;
                                    break;
                                default:
                                    changed.OriginatorType = OriginatorType.None;
                                    break;
                            }
                        }
                        if (connection.OriginatorDn != null)
                            changed.Originator = connection.OriginatorDn;
                        if (connection.OriginatorName != null)
                            changed.OriginatorName = connection.OriginatorName;
                        if (connection.OtherPartyDisplayName != null)
                            changed.OtherPartyName = connection.OtherPartyDisplayName;
                        if (connection.OtherPartyCallerId != null)
                            changed.OtherPartyNumber = connection.OtherPartyCallerId;
                        if (connection.IsIncoming.HasValue)
                            changed.Incoming = connection.IsIncoming.Value;
                        if (connection.tag3cx != null)
                            changed.tag3cx = connection.tag3cx;
                        return changed;
                    }
                }
                // Reached for updates or deletes of an unknown id and for any other action, and
                // CallHandler then fires nothing.
                return null;
            }
        }
    }
}
