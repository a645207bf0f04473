// Stand-in for the native SIP/RTP engine behind VCEWindows8Agent (not available here):
// one SIP line. With no network here, the stand-in acts as its own PBX: a line registers the
// first usable account of its configuration, a call to the user of a line registered in this
// engine rings on that line, and any other destination is answered by the far end after a while.
using System;

namespace VCEWindows8Agent
{
    public class VCELine : IVCELine
    {
        private const int RemoteRingingDelayMs = 500;
        private const int RemoteAnswerDelayMs = 2000;

        private readonly IVCELineListener _listener;
        private VCELineSetCfg _config = new VCELineSetCfg { config = new VCELineCfg[0] };
        private int _registeredLineIndex;
        private bool _registering;
        private bool _registered;
        private int _lastCode;
        private string _profileKey;
        private string _profileProvisionKey;
        private int _registrationAttempt;

        /// <summary>A line that no listener hears and that never registers (the CTI placeholder).</summary>
        public VCELine()
        {
        }

        internal VCELine(IVCELineListener listener)
        {
            _listener = listener;
        }

        internal IVCELineListener Listener { get { return _listener; } }

        /// <summary>The account this line is registered with, or null.</summary>
        internal VCELineCfg RegisteredConfig
        {
            get
            {
                lock (VCEBizInterface.Sync)
                {
                    return _registered && _registeredLineIndex > 0 && _registeredLineIndex <= _config.config.Length ? _config.config[_registeredLineIndex - 1] : null;
                }
            }
        }

        public void setConfiguration(VCELineSetCfg lineCfg)
        {
            lock (VCEBizInterface.Sync)
            {
                _config = lineCfg ?? new VCELineSetCfg();
                if (_config.config == null)
                    _config.config = new VCELineCfg[0];
            }
        }

        public VCELineSetCfg getConfiguration()
        {
            return _config;
        }

        /// <summary>The registered account; before registration the first configured one.</summary>
        public VCELineCfg getRegisteredLineConfiguration()
        {
            var cfg = RegisteredConfig;
            if (cfg != null)
                return cfg;
            lock (VCEBizInterface.Sync)
            {
                return _config.config.Length > 0 ? _config.config[0] : new VCELineCfg();
            }
        }

        /// <summary>Starts registering; the result comes back through registered/unregistered.</summary>
        public bool Register()
        {
            lock (VCEBizInterface.Sync)
            {
                if (_listener == null || !VCEBizInterface.Initialized || _registering)
                    return false;
                _registering = true;
            }
            VCEBizInterface.Post(CompleteRegistration);
            return true;
        }

        private void CompleteRegistration()
        {
            int index = 0;
            VCELineCfg cfg = null;
            lock (VCEBizInterface.Sync)
            {
                if (!_registering)
                    return;
                _registering = false;
                for (int i = 0; i < _config.config.Length && cfg == null; i++)
                {
                    var c = _config.config[i];
                    if (c != null && !string.IsNullOrEmpty(c.user) && !string.IsNullOrEmpty(c.domain))
                    {
                        cfg = c;
                        index = i + 1;
                    }
                }
                _registered = cfg != null;
                if (_registered)
                    _registeredLineIndex = index;
            }

            if (cfg == null)
            {
                VCEBizInterface.WriteLog("Registration failed: no account with user and domain");
                _listener.unregistered(this, 404);
                return;
            }

            // domain carries the port already when it isn't the default one
            var hostPort = cfg.domain.Contains(":") ? cfg.domain : cfg.domain + ":" + (cfg.port > 0 ? cfg.port : 5060);
            var contact = (cfg.sipTransport == VCELineCfg.SIPT_TLS ? "<sips:" : "<sip:") + cfg.user + "@" + hostPort + ">";
            VCEBizInterface.WriteLog("Registered " + contact + " (account " + index + ")");
            _listener.registered(this, index, contact);
        }

        public bool Unregister()
        {
            lock (VCEBizInterface.Sync)
            {
                if (!_registered && !_registering)
                    return false;
                _registered = false;
                _registering = false;
            }
            if (_listener != null)
                VCEBizInterface.Post(() => _listener.unregistered(this, 200));
            return true;
        }

        public bool IsRegistered()
        {
            lock (VCEBizInterface.Sync)
            {
                return _registered;
            }
        }

        public bool IsRegisteringActive()
        {
            lock (VCEBizInterface.Sync)
            {
                return _registering;
            }
        }

        /// <summary>
        /// Creates the outgoing call and routes it; on a line that isn't registered the call fails.
        /// </summary>
        public IVCECall makeCall(string destination, IVCECallListener callListener, bool isVideoCall)
        {
            var cfg = RegisteredConfig;
            var call = new VCECall(this, false, callListener, isVideoCall, VCECall.UserOf(destination), string.Empty);
            VCEBizInterface.WriteLog("Dialing " + destination);
            VCEBizInterface.Post(() =>
            {
                call.Notify(l => l.dialing(call));
                if (cfg == null)
                {
                    call.Notify(l => l.RequestFailed(call, (int)VCERequestType.REQ_MAKE_CALL, 503));
                    call.End(VCEManagedCallState.DEST_SERVER_FAILURE);
                }
                else
                {
                    Route(call, destination);
                }
            });
            return call;
        }

        /// <summary>Rings the called user's line, or lets the far end ring and answer.</summary>
        internal static void Route(VCECall call, string destination)
        {
            var target = destination.Contains(";user=vmail") ? null : VCEBizInterface.FindRegisteredLine(VCECall.UserOf(destination));
            if (target == null)
            {
                VCEBizInterface.Post(() => call.Change(VCEManagedCallState.DIALING, VCEManagedCallState.RINGING, l => l.ringing(call)), RemoteRingingDelayMs);
                VCEBizInterface.Post(() => call.Change(VCEManagedCallState.RINGING, VCEManagedCallState.ESTABLISHED, l => l.established(call)), RemoteRingingDelayMs + RemoteAnswerDelayMs);
                return;
            }

            var from = call.Line.RegisteredConfig ?? new VCELineCfg();
            var to = target.RegisteredConfig;
            if (to == null || !VCECall.HaveCommonCodec(from.codecs, to.codecs))
            {
                call.End(to == null ? VCEManagedCallState.DEST_NOT_FOUND : VCEManagedCallState.DEST_UNSUPPORTED_MEDIA);
                return;
            }

            var incoming = new VCECall(target, true, null, call.IsVideo, from.user, from.displayName);
            VCECall.Connect(call, incoming, to.displayName);
            call.Change(VCEManagedCallState.DIALING, VCEManagedCallState.RINGING, l => l.ringing(call));
            target.Listener.newCall(target, incoming);
        }

        /// <summary>Ends the line's calls and drops its registration without callbacks.</summary>
        internal void Shutdown()
        {
            lock (VCEBizInterface.Sync)
            {
                _registered = false;
                _registering = false;
            }
            VCECall.EndAllOn(this);
        }

        public int getLastCode() { return _lastCode; }
        public void setLastCode(int code) { _lastCode = code; }

        public void SetProfileKey(string key) { _profileKey = key; }
        public string GetProfileKey() { return _profileKey; }
        public void SetProfileProvisionKey(string key) { _profileProvisionKey = key; }
        public string GetProfileProvisionKey() { return _profileProvisionKey; }

        public int GetRegistrationAttempt() { return _registrationAttempt; }
        public void SetRegistrationAttempt(int attempt) { _registrationAttempt = attempt; }

        public int GetRegisteredLineIndex() { return _registeredLineIndex; }
        public void SetRegisteredLineIndex(int registeredLineIndex) { _registeredLineIndex = registeredLineIndex; }
    }
}
