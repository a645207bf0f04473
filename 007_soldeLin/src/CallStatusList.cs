using System.Collections.Generic;
using MyPhone.Notifications;
using MyPhonePlugins;
using CallState = MyPhonePlugins.CallState;
using _soldeLin.Plugins;
using System.Linq;

namespace _soldeLin
{
    /// <summary>
    /// Tracks the server's connections by connection id and applies each Add, Edit or Remove
    /// message to the matching call.
    /// </summary>
    class CallStatusList
    {
        private readonly object _sync = new object();
        private readonly Dictionary<int, CallStatusImpl> idToCallStatus = new Dictionary<int, CallStatusImpl>();

        public IList<CallStatusImpl> GetCallStatusList()
        {
            lock (_sync)
            {
                return idToCallStatus.Values.Select(x=> x.DeepClone()).ToList();
            }
        }

        public CallStatusImpl GetCallStatus(string tag3CX)
        {
            lock (_sync)
            {
                // Searches all calls in order. If several calls share a tag, the first one found
                // wins.
                return idToCallStatus.Values.FirstOrDefault(x=> x.tag3cx == tag3CX);
            }
        }

        public CallStatusImpl GetCallStatus(LocalConnection a)
        {
            lock (_sync)
            {
                // An Add for an id that already exists replaces the old call without firing a
                // Finished event for it.
                if (a.Action == ActionType.Inserted)
                {
                    CallStatusImpl newCall = new CallStatusImpl(a);
                    // Id must be set on every message, because reading Value on an empty nullable
                    // throws.
                    idToCallStatus[a.Id.Value] = newCall;
                    return newCall;
                }
                else if (a.Action == ActionType.Deleted)
                {
                    if (idToCallStatus.ContainsKey(a.Id.Value))
                    {
                        CallStatusImpl removed = idToCallStatus[a.Id.Value];
                        // Marked Finished before it is returned, so the final event reports the
                        // end of the call.
                        removed.State = CallState.Finished;
                        idToCallStatus.Remove(a.Id.Value);
                        return removed;
                    }
                }
                else if (a.Action == ActionType.Updated)
                {
                    // Edits are partial: only the fields present in the message change, and a
                    // message for an unknown id returns null.
                    if (idToCallStatus.ContainsKey(a.Id.Value))
                    {
                        CallStatusImpl changed = idToCallStatus[a.Id.Value];
                        string newCallId = a.CalcCallIdStr();
                        if (newCallId != null)
                            changed.CallID = newCallId;
                        if (a.State.HasValue)
                        {
                            switch (a.State.Value)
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
                        if (a.OriginatorType.HasValue)
                        {
                            switch (a.OriginatorType.Value)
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
                        if (a.OriginatorDn != null)
                            changed.Originator = a.OriginatorDn;
                        if (a.OriginatorName != null)
                            changed.OriginatorName = a.OriginatorName;
                        if (a.OtherPartyDisplayName != null)
                            changed.OtherPartyName = a.OtherPartyDisplayName;
                        if (a.OtherPartyCallerId != null)
                            changed.OtherPartyNumber = a.OtherPartyCallerId;
                        if (a.IsIncoming.HasValue)
                            changed.Incoming = a.IsIncoming.Value;
                        if (a.tag3cx != null)
                            changed.tag3cx = a.tag3cx;
                        return changed;
                    }
                }
                // Returns null for unknown ids or actions, and callers then raise no event.
                return null;
            }
        }
    }
}
