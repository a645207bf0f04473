/*
 * Holds one call's state as reported to plugins. It is built from a server LocalConnection by
 * mapping the connection state and originator type onto the plugin enums. CallStatusList creates
 * and updates these objects, and DeepClone makes the copies handed out through ActiveCalls.
 */
using System.Collections.Generic;
using MyPhone.Notifications;
using MyPhonePlugins;
using CallState = MyPhonePlugins.CallState;
using System.Text;

namespace _soldeLin
{
    class CallStatusImpl : CallStatus
    {
        /// <summary>
        /// Matched against the tag passed to OnCallHold and OnCallMuted to find this call.
        /// </summary>
        public string tag3cx { get; set; }

        public string CallID { get; set; }
        public bool Incoming { get; set; }
        public CallState State { get; set; }
        public string OtherPartyNumber { get; set; }
        public string OtherPartyName { get; set; }
        public OriginatorType OriginatorType { get; set; }
        public string Originator { get; set; }
        public string OriginatorName { get; set; }

        public bool IsHold { get; set; }
        public bool IsMuted { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // The originator part is appended only when OriginatorType is not None. Example: an
            // inbound call with id 7 in Talking state, from 100 named Desk and reached through
            // queue 800 named Sales, prints "Inbound call:7 - Talking with
            // 100[Desk](Queue:800[Sales])".
            sb.AppendFormat("{0} call:{1} - {2} with {3}[{4}]" + (OriginatorType != OriginatorType.None ? "({5}:{6}[{7}])" : ""),
                Incoming ? "Inbound" : "Outbound",
                CallID,
                State.ToString(),
                OtherPartyNumber,
                OtherPartyName,
                OriginatorType.ToString(),
                Originator,
                OriginatorName);
            return sb.ToString();
        }

        public CallStatusImpl(LocalConnection lc)
        {
            tag3cx = lc.tag3cx;
            CallID = lc.CalcCallIdStr();
            // A missing IsIncoming is treated as incoming.
            Incoming = !lc.IsIncoming.HasValue || lc.IsIncoming.Value;
            OtherPartyName = lc.OtherPartyDisplayName;
            OtherPartyNumber = lc.OtherPartyCallerId;

            // A missing state becomes the enum's default value and is mapped like any other.
            // States without a case here, such as TryingToTransfer, become Unknown.
            switch (lc.State.GetValueOrDefault())
            {
                case LocalConnectionState.Connected:
                    this.State = CallState.Talking;
                    break;
                case LocalConnectionState.WaitingForNewParty:
                    this.State = CallState.Setup;
                    break;
                case LocalConnectionState.Dialing:
                    this.State = CallState.Dialing;
                    break;
                case LocalConnectionState.Ringing:
                    this.State = CallState.Ringing;
                    break;
                default:
                    this.State = CallState.Unknown;
                    break;
            }

            if (lc.OriginatorType.HasValue)
            {
                switch (lc.OriginatorType.Value)
                {
                    case DnType.Conference:
                        OriginatorType = OriginatorType.Conference;
                        break;
                    case DnType.Extension:
                        OriginatorType = OriginatorType.Extension;
                        break;
                    case DnType.Queue:
                        OriginatorType = OriginatorType.Queue;
                        break;
                    case DnType.RingGroup:
                        OriginatorType = OriginatorType.RingGroup;
                        break;
                    case DnType.ExternalLine:
                        OriginatorType = OriginatorType.External;
                        break;
                    case DnType.IVR:
                        OriginatorType = OriginatorType.IvrApplication;
                        break;
                    // Parking is reported as External, the same as an external line, and
                    // SpecialMenu is reported as VoiceMail.
                    case DnType.Parking:
                        OriginatorType = OriginatorType.External;
                        break;
                    case DnType.SpecialMenu:
                        OriginatorType = OriginatorType.VoiceMail;
                        break;
                    default:
                        OriginatorType = OriginatorType.None;
                        break;
                }

                OriginatorName = lc.OriginatorName;
                Originator = lc.OriginatorDn;
            }
            else
            {
                // Without an originator type, the originator fields are set to empty strings
                // rather than left null.
                OriginatorType = OriginatorType.None;
                OriginatorName = "";
                Originator = "";
            }
        }

        public CallStatusImpl DeepClone()
        {
            // MemberwiseClone copies each property. All of them are strings or value types, so the
            // copy shares nothing that later updates to the original can change.
            return (CallStatusImpl) MemberwiseClone();
        }
    }
}
