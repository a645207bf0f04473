// Stand-in for the native SIP/RTP engine behind VCEWindows8Agent (not available here):
// one call. Requests are checked against the call's state and answered at once; the state
// changes they cause reach the call's listener later, on the engine's event thread. A call
// between two lines of this engine has the other side as its peer, which hears what this side
// does (answer, hold, drop, transfer, messages); a call to anyone else has no peer.
using System;
using System.Collections.Generic;
using System.Linq;

namespace VCEWindows8Agent
{
    public class VCECall : IVCECall
    {
        private static readonly List<VCECall> _live = new List<VCECall>();

        internal readonly VCELine Line;
        internal readonly bool IsVideo;
        private readonly VCECallInfo _info;
        private readonly string _tag = Guid.NewGuid().ToString("N");
        private readonly Dictionary<int, int> _qualityValues = new Dictionary<int, int>();
        private IVCECallListener _listener;
        private VCEManagedCallState _state;
        private VCECall _peer;
        private int _slot = -1;
        private bool _cancelled;
        private bool _recording;
        private bool _microphoneMuted;
        private bool _soundMuted;
        private bool _chatAllowed;
        private string _captureDevice;
        private VCEVideoDeviceDesc _videoOut;

        internal VCECall(VCELine line, bool inbound, IVCECallListener listener, bool isVideo, string otherNumber, string otherName)
        {
            Line = line;
            IsVideo = isVideo;
            _listener = listener;
            _info = new VCECallInfo { bInbound = inbound, otherSIPIDNumber = otherNumber ?? string.Empty, otherSIPIDDisplayName = otherName ?? string.Empty };
            _state = inbound ? VCEManagedCallState.RINGING : VCEManagedCallState.DIALING;
            lock (VCEBizInterface.Sync)
            {
                _live.Add(this);
            }
        }

        #region engine side

        /// <summary>The user part of a SIP destination: "&lt;sip:101@pbx;user=vmail&gt;" gives "101".</summary>
        internal static string UserOf(string destination)
        {
            var s = (destination ?? string.Empty).Trim().TrimStart('<');
            if (s.StartsWith("sips:", StringComparison.OrdinalIgnoreCase))
                s = s.Substring(5);
            else if (s.StartsWith("sip:", StringComparison.OrdinalIgnoreCase))
                s = s.Substring(4);
            var end = s.IndexOfAny(new[] { '@', ';', '>' });
            return end < 0 ? s : s.Substring(0, end);
        }

        /// <summary>Two accounts can talk unless both name codecs and none is the same.</summary>
        internal static bool HaveCommonCodec(string[] a, string[] b)
        {
            if (a == null || b == null || a.Length == 0 || b.Length == 0)
                return true;
            return a.Intersect(b, StringComparer.OrdinalIgnoreCase).Any();
        }

        internal static void Connect(VCECall outgoing, VCECall incoming, string calleeName)
        {
            lock (VCEBizInterface.Sync)
            {
                outgoing._peer = incoming;
                incoming._peer = outgoing;
                outgoing._info.otherSIPIDDisplayName = calleeName ?? string.Empty;
            }
        }

        /// <summary>Ends the calls of a line that is shut down, without callbacks.</summary>
        internal static void EndAllOn(VCELine line)
        {
            lock (VCEBizInterface.Sync)
            {
                foreach (var call in _live.Where(c => c.Line == line).ToList())
                {
                    call._state = VCEManagedCallState.ENDED;
                    _live.Remove(call);
                }
            }
        }

        private static bool IsEnded(VCEManagedCallState state)
        {
            return state >= VCEManagedCallState.PEERENDED;
        }

        private static bool IsTalking(VCEManagedCallState state)
        {
            return state >= VCEManagedCallState.ESTABLISHED && state <= VCEManagedCallState.HOLDREQUESTED;
        }

        private VCEManagedCallState State
        {
            get { lock (VCEBizInterface.Sync) { return _state; } }
        }

        /// <summary>Calls back the listener (on the event thread).</summary>
        internal void Notify(Action<IVCECallListener> callback)
        {
            IVCECallListener listener;
            lock (VCEBizInterface.Sync)
            {
                listener = _listener;
            }
            if (listener != null)
                callback(listener);
        }

        /// <summary>Moves from one state to another and tells the listener; nothing if the call moved on meanwhile.</summary>
        internal bool Change(VCEManagedCallState from, VCEManagedCallState to, Action<IVCECallListener> callback)
        {
            lock (VCEBizInterface.Sync)
            {
                if (_state != from)
                    return false;
                _state = to;
            }
            VCEBizInterface.WriteLog("Call " + _tag + ": " + to);
            Notify(callback);
            return true;
        }

        /// <summary>Ends the call in the given state and tells the listener.</summary>
        internal void End(VCEManagedCallState state)
        {
            if (!MarkEnded(state))
                return;
            VCEBizInterface.WriteLog("Call " + _tag + ": " + state);
            Notify(l => l.ended(this));
        }

        private bool MarkEnded(VCEManagedCallState state)
        {
            lock (VCEBizInterface.Sync)
            {
                if (IsEnded(_state))
                    return false;
                _state = state;
                _live.Remove(this);
                return true;
            }
        }

        /// <summary>The peer is sent on to another destination (after a divert or blind transfer).</summary>
        private static void Redirect(VCECall call, string destination)
        {
            lock (VCEBizInterface.Sync)
            {
                if (IsEnded(call._state))
                    return;
                call._peer = null;
                call._state = VCEManagedCallState.DIALING;
                call._info.otherSIPIDNumber = UserOf(destination);
                call._info.otherSIPIDDisplayName = string.Empty;
            }
            call.Notify(l => l.RemoteAttachedDataChanged(call));
            VCELine.Route(call, destination);
        }

        /// <summary>After an attended transfer the call talks to the party of the other transferred call.</summary>
        private static void Rejoin(VCECall call, VCECall newPeer, VCECallInfo newParty)
        {
            if (call == null)
                return;
            lock (VCEBizInterface.Sync)
            {
                if (IsEnded(call._state))
                    return;
                call._peer = newPeer;
                call._state = VCEManagedCallState.ESTABLISHED;
                call._info.otherSIPIDNumber = newParty.otherSIPIDNumber;
                call._info.otherSIPIDDisplayName = newParty.otherSIPIDDisplayName;
            }
            call.Notify(l => l.RemoteAttachedDataChanged(call));
            call.Notify(l => l.established(call));
        }

        private VCEVideoDeviceDesc NewVideoDesc()
        {
            int width = 0, height = 0;
            var size = (VCEBizInterface.EncoderResolution ?? string.Empty).Split('x');
            if (size.Length == 2)
            {
                int.TryParse(size[0], out width);
                int.TryParse(size[1], out height);
            }
            // no shared frame buffer in the stand-in: Handle stays 0
            var desc = new VCEVideoDeviceDesc { Width = width, Height = height };
            desc.QualityParams.Add(new QualityParam { Id = 0, DefaultValue = VCEBizInterface.EncoderBandwidth, Value = VCEBizInterface.EncoderBandwidth, IsAutoCapability = true, Auto = true });
            desc.QualityParams.Add(new QualityParam { Id = 1, DefaultValue = VCEBizInterface.EncoderFramesPerSec, Value = VCEBizInterface.EncoderFramesPerSec });
            return desc;
        }

        #endregion

        #region IVCECall

        /// <summary>
        /// In this stub recording only sets a flag and nothing is written, unlike the real engine,
        /// which records the call's audio.
        /// </summary>
        public bool record(bool recordOn)
        {
            lock (VCEBizInterface.Sync)
            {
                if (!IsTalking(_state))
                    return false;
                _recording = recordOn;
                return true;
            }
        }

        public bool answer(bool answerWithVideo)
        {
            VCECall peer;
            lock (VCEBizInterface.Sync)
            {
                if (!_info.bInbound || _state != VCEManagedCallState.RINGING)
                    return false;
                peer = _peer;
            }
            VCEBizInterface.Post(() =>
            {
                if (Change(VCEManagedCallState.RINGING, VCEManagedCallState.ESTABLISHED, l => l.established(this)) && peer != null)
                    peer.Change(VCEManagedCallState.RINGING, VCEManagedCallState.ESTABLISHED, l => l.established(peer));
                if (answerWithVideo && IsVideo)
                    StartVideoTransmission();
            });
            return true;
        }

        /// <summary>Hangs up; an unanswered incoming call is declined (the caller hears busy).</summary>
        public bool drop()
        {
            VCECall peer;
            bool declined, cancelled;
            lock (VCEBizInterface.Sync)
            {
                peer = _peer;
                declined = _info.bInbound && _state == VCEManagedCallState.RINGING;
                cancelled = peer != null && !_info.bInbound && peer._state == VCEManagedCallState.RINGING;
                if (!MarkEnded(VCEManagedCallState.ENDED))
                    return false;
            }
            VCEBizInterface.WriteLog("Call " + _tag + ": dropped");
            VCEBizInterface.Post(() =>
            {
                Notify(l => l.ended(this));
                if (peer != null)
                {
                    if (cancelled)
                        lock (VCEBizInterface.Sync) { peer._cancelled = true; }
                    peer.End(declined ? VCEManagedCallState.DEST_BUSY : VCEManagedCallState.ENDED);
                }
            });
            return true;
        }

        public bool hold()
        {
            VCECall peer;
            lock (VCEBizInterface.Sync)
            {
                if (_state != VCEManagedCallState.ESTABLISHED && _state != VCEManagedCallState.HELD)
                    return false;
                _state = VCEManagedCallState.HOLDREQUESTED;
                peer = _peer;
            }
            VCEBizInterface.Post(() =>
            {
                Change(VCEManagedCallState.HOLDREQUESTED, VCEManagedCallState.HOLD, l => l.hold(this));
                if (peer != null)
                    peer.Change(VCEManagedCallState.ESTABLISHED, VCEManagedCallState.HELD, l => l.held(peer));
            });
            return true;
        }

        public bool retrieve()
        {
            VCECall peer;
            lock (VCEBizInterface.Sync)
            {
                if (_state != VCEManagedCallState.HOLD)
                    return false;
                _state = VCEManagedCallState.RETRIEVEREQUESTED;
                peer = _peer;
            }
            VCEBizInterface.Post(() =>
            {
                var peerHolds = peer != null && (peer.State == VCEManagedCallState.HOLD || peer.State == VCEManagedCallState.HOLDREQUESTED);
                if (peerHolds)
                    Change(VCEManagedCallState.RETRIEVEREQUESTED, VCEManagedCallState.HELD, l => l.held(this));
                else
                    Change(VCEManagedCallState.RETRIEVEREQUESTED, VCEManagedCallState.ESTABLISHED, l => l.established(this));
                if (peer != null)
                    peer.Change(VCEManagedCallState.HELD, VCEManagedCallState.ESTABLISHED, l => l.established(peer));
            });
            return true;
        }

        /// <summary>Sends a ringing incoming call on to another destination.</summary>
        public bool divert(string destination)
        {
            VCECall peer;
            lock (VCEBizInterface.Sync)
            {
                if (!_info.bInbound || _state != VCEManagedCallState.RINGING || string.IsNullOrEmpty(destination))
                    return false;
                peer = _peer;
                MarkEnded(VCEManagedCallState.ENDED);
            }
            VCEBizInterface.WriteLog("Call " + _tag + ": diverted to " + destination);
            VCEBizInterface.Post(() =>
            {
                Notify(l => l.ended(this));
                if (peer != null)
                    Redirect(peer, destination);
            });
            return true;
        }

        /// <summary>Blind transfer: the other party is sent on to destination and this call ends.</summary>
        public bool transferMute(string destination)
        {
            VCECall peer;
            lock (VCEBizInterface.Sync)
            {
                if (!IsTalking(_state) || string.IsNullOrEmpty(destination))
                    return false;
                peer = _peer;
                MarkEnded(VCEManagedCallState.TRANSFER_SUCCEED);
            }
            VCEBizInterface.WriteLog("Call " + _tag + ": transferred to " + destination);
            VCEBizInterface.Post(() =>
            {
                Notify(l => l.ended(this));
                if (peer != null)
                    Redirect(peer, destination);
            });
            return true;
        }

        /// <summary>Attended transfer: the other parties of this call and of call talk to each other, both calls end.</summary>
        public bool transferAttendant(IVCECall call)
        {
            var other = call as VCECall;
            VCECall peer, otherPeer;
            VCECallInfo party, otherParty;
            lock (VCEBizInterface.Sync)
            {
                if (other == null || other == this || !IsTalking(_state) || !IsTalking(other._state))
                    return false;
                peer = _peer;
                otherPeer = other._peer;
                party = new VCECallInfo { otherSIPIDNumber = _info.otherSIPIDNumber, otherSIPIDDisplayName = _info.otherSIPIDDisplayName };
                otherParty = new VCECallInfo { otherSIPIDNumber = other._info.otherSIPIDNumber, otherSIPIDDisplayName = other._info.otherSIPIDDisplayName };
                MarkEnded(VCEManagedCallState.TRANSFER_SUCCEED);
                other.MarkEnded(VCEManagedCallState.TRANSFER_SUCCEED);
            }
            VCEBizInterface.WriteLog("Call " + other._tag + ": transferred to the party of call " + _tag);
            VCEBizInterface.Post(() =>
            {
                Notify(l => l.ended(this));
                other.Notify(l => l.ended(other));
                Rejoin(peer, otherPeer, otherParty);
                Rejoin(otherPeer, peer, party);
            });
            return true;
        }

        /// <summary>
        /// This stub only logs the digit and no tone reaches the other side, unlike the real
        /// engine, which sends it in the call.
        /// </summary>
        public bool sendDTMF(int code, int length, int type)
        {
            if (State != VCEManagedCallState.ESTABLISHED)
                return false;
            VCEBizInterface.WriteLog("Call " + _tag + ": DTMF " + code + " (" + length + " ms, type " + type + ")");
            return true;
        }

        public VCEManagedCallState getState()
        {
            return State;
        }

        /// <summary>True when the caller hung up before this incoming call was answered.</summary>
        public bool IsCancelled()
        {
            lock (VCEBizInterface.Sync)
            {
                return _cancelled;
            }
        }

        public bool sendSMS(string text)
        {
            VCECall peer;
            lock (VCEBizInterface.Sync)
            {
                if (_state != VCEManagedCallState.ESTABLISHED)
                    return false;
                peer = _peer;
            }
            if (peer != null)
                VCEBizInterface.Post(() => peer.Notify(l => l.message_arrived(peer, text)));
            return true;
        }

        public void setCallSlot(int slot)
        {
            lock (VCEBizInterface.Sync)
            {
                _slot = slot;
            }
        }

        public int getCallSlot()
        {
            lock (VCEBizInterface.Sync)
            {
                return _slot;
            }
        }

        public VCECallInfo getCallInfo()
        {
            return _info;
        }

        public string getTag3CX()
        {
            return _tag;
        }

        public void muteMicrophone(bool microphoneMuted)
        {
            lock (VCEBizInterface.Sync) { _microphoneMuted = microphoneMuted; }
        }

        public void muteSound(bool soundMuted)
        {
            lock (VCEBizInterface.Sync) { _soundMuted = soundMuted; }
        }

        public bool isMicrophoneMuted()
        {
            lock (VCEBizInterface.Sync) { return _microphoneMuted; }
        }

        public bool isSoundMuted()
        {
            lock (VCEBizInterface.Sync) { return _soundMuted; }
        }

        /// <summary>Starts sending video from the chosen capture device (the global one if none was chosen).</summary>
        public void StartVideoTransmission()
        {
            VCEVideoDeviceDesc desc;
            string device;
            lock (VCEBizInterface.Sync)
            {
                if (_state != VCEManagedCallState.ESTABLISHED)
                    return;
                device = string.IsNullOrEmpty(_captureDevice) ? VCEBizInterface.CaptureDevice : _captureDevice;
                desc = _videoOut = NewVideoDesc();
                _info.videoOutStarted = true;
                _qualityValues.Clear();
            }
            VCEBizInterface.Post(() => Notify(l => l.videoOutStarted(this, desc, device)));
        }

        public void StopVideoTransmission()
        {
            lock (VCEBizInterface.Sync)
            {
                if (_videoOut == null)
                    return;
                _videoOut = null;
                _info.videoOutStarted = false;
            }
            VCEBizInterface.Post(() => Notify(l => l.videoOutStopped(this)));
        }

        public void SelectCaptureDevice(string guid)
        {
            lock (VCEBizInterface.Sync)
            {
                _captureDevice = guid;
            }
            StartVideoTransmission();
        }

        /// <summary>Restarts the outgoing video with the current encoder settings.</summary>
        public void ApplyVideoParams()
        {
            if (getVideoStreamStat() != null)
                StartVideoTransmission();
        }

        public bool SetVideoQualityParam(int index, int value, bool _auto)
        {
            lock (VCEBizInterface.Sync)
            {
                var param = _videoOut == null ? null : _videoOut.QualityParams.FirstOrDefault(p => p.Id == index);
                if (param == null || (_auto && !param.IsAutoCapability))
                    return false;
                _qualityValues[index] = _auto ? -1 : value;
                return true;
            }
        }

        public VCEVideoStreamStat getVideoStreamStat()
        {
            lock (VCEBizInterface.Sync)
            {
                return _videoOut == null ? null : new VCEVideoStreamStat();
            }
        }

        /// <summary>Offers chat inside the call; once both sides of a call in this engine offer it, both hear of it.</summary>
        public void allowSipChat()
        {
            VCECall peer;
            lock (VCEBizInterface.Sync)
            {
                _chatAllowed = true;
                peer = _peer != null && _peer._chatAllowed ? _peer : null;
            }
            if (peer == null)
                return;
            VCEBizInterface.Post(() =>
            {
                Notify(l => l.sipChatSupported(this, peer._tag));
                peer.Notify(l => l.sipChatSupported(peer, _tag));
            });
        }

        public void setCallListener(IVCECallListener callListener)
        {
            lock (VCEBizInterface.Sync)
            {
                _listener = callListener;
            }
        }

        /// <summary>No media flows in the stand-in, so there is no stream to rate.</summary>
        public StreamStatistics[] GetStreamStatistics()
        {
            return new StreamStatistics[0];
        }

        #endregion
    }
}
