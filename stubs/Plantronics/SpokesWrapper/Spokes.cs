// Stand-in for the headset SDK's wrapper over the headset device runtime (not available here):
// connection, the attached device, call reporting and the device's events, with only the members
// the program calls. No headset runtime or device exists on this machine: connecting registers
// the application with this stand-in, and no device is ever attached.
using System;
using System.Collections.Generic;

namespace Plantronics.UC.SpokesWrapper
{
    /// <summary>
    /// The application's link to the headset. One per process.
    /// </summary>
    public class Spokes
    {
        private static readonly Spokes _instance = new Spokes();

        private readonly object _sync = new object();

        /// <summary>
        /// The calls the application has reported, by call id, as the headset would show them.
        /// </summary>
        private readonly Dictionary<int, CallState> _calls = new Dictionary<int, CallState>();

        private string _applicationName;
        private SpokesDevice _device;
        private bool _audioLinkActive;

        private enum CallState
        {
            Incoming,
            Outgoing,
            OnCall
        }

        private Spokes()
        {
        }

        public static Spokes Instance
        {
            get { return _instance; }
        }

        /// <summary>Raised when a headset is attached.</summary>
        public event EventHandler<AttachedArgs> Attached;

        /// <summary>Raised when the attached headset goes away.</summary>
        public event EventHandler<EventArgs> Detached;

        /// <summary>Raised when a button is pressed on the headset.</summary>
        public event EventHandler<ButtonPressArgs> ButtonPress;

        /// <summary>Raised when a reported call is answered on the headset.</summary>
        public event EventHandler<CallAnsweredArgs> CallAnswered;

        /// <summary>Raised when a reported call is ended on the headset.</summary>
        public event EventHandler<CallEndedArgs> CallEnded;

        /// <summary>Raised when the headset switches between calls.</summary>
        public event EventHandler<EventArgs> CallSwitched;

        /// <summary>
        /// The attached headset, or null when none is attached.
        /// </summary>
        public SpokesDevice GetDevice
        {
            get
            {
                lock (_sync)
                    return _device;
            }
        }

        /// <summary>
        /// Registers the application; true once registered. An application name is required.
        /// </summary>
        public bool Connect(string applicationName)
        {
            if (string.IsNullOrEmpty(applicationName))
                return false;

            lock (_sync)
                _applicationName = applicationName;

            return true;
        }

        /// <summary>
        /// Unregisters the application and forgets its calls; an attached device is detached.
        /// </summary>
        public void Disconnect()
        {
            bool detached;

            lock (_sync)
            {
                detached = _device != null;
                _applicationName = null;
                _device = null;
                _audioLinkActive = false;
                _calls.Clear();
            }

            if (detached)
                Detached?.Invoke(this, EventArgs.Empty);
        }

        public void IncomingCall(int callId, string contactName)
        {
            SetCall(callId, CallState.Incoming);
        }

        public void OutgoingCall(int callId, string contactName)
        {
            SetCall(callId, CallState.Outgoing);
        }

        public void AnswerCall(int callId)
        {
            lock (_sync)
            {
                if (_calls.ContainsKey(callId))
                    _calls[callId] = CallState.OnCall;
            }
        }

        public void EndCall(int callId)
        {
            lock (_sync)
                _calls.Remove(callId);
        }

        /// <summary>
        /// Opens or closes the audio link to the attached headset; without one the link stays
        /// closed.
        /// </summary>
        public void ConnectAudioLinkToDevice(bool connect)
        {
            lock (_sync)
                _audioLinkActive = connect && _device != null;
        }

        private void SetCall(int callId, CallState state)
        {
            lock (_sync)
            {
                // Calls are only reported while the application is registered.
                if (_applicationName != null)
                    _calls[callId] = state;
            }
        }
    }

    /// <summary>
    /// A headset attached through the runtime.
    /// </summary>
    public class SpokesDevice
    {
        internal SpokesDevice(string productName)
        {
            ProductName = productName;
        }

        public string ProductName { get; private set; }
    }
}
