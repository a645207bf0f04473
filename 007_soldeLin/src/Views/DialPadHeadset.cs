using System;
using System.Windows.Threading;
using _soldeLin.Headset;
using _soldeLin.Headset.Plantronics;

namespace _soldeLin.Views
{
    /// <summary>
    /// The dial pad's link to headsets: while the dial pad is loaded a headset integration reports
    /// the calls to its device, and the device's buttons act on the dial pad (answer, end, reject,
    /// flash to the next call, keypad keys). A headset with its own ringer silences the dial pad's
    /// ring.
    /// </summary>
    internal class DialPadHeadset : IDeviceManager
    {
        private readonly Dispatcher _dispatcher;
        private readonly Action<int> _answer;
        private readonly Action<int> _end;
        private readonly Action _reject;
        private readonly Action _flash;
        private readonly Action<char> _key;
        private IHeadsetManager _manager;

        public DialPadHeadset(Dispatcher dispatcher, Action<int> answer, Action<int> end, Action reject, Action flash, Action<char> key)
        {
            _dispatcher = dispatcher;
            _answer = answer;
            _end = end;
            _reject = reject;
            _flash = flash;
            _key = key;
            Events = new HeadsetEvents();
            Events.AnswerCall += slot => OnUiThread(() => _answer(slot));
            Events.EndCall += slot => OnUiThread(() => _end(slot));
            Events.RejectCall += () => OnUiThread(_reject);
            Events.Flash += () => OnUiThread(_flash);
            Events.ButtonPressed += (sender, e) =>
            {
                char key = KeyOf(e.Button);
                if (e.Value && key != '\0')
                    OnUiThread(() => _key(key));
            };
        }

        public HeadsetEvents Events { get; private set; }

        public bool IsRingerSupported
        {
            get { return _manager != null && _manager.IsRingerSupported; }
        }

        public void RegisterEvents()
        {
            if (_manager != null)
                return;
            HeadsetManager.Connect();
            _manager = new HeadsetManager(this);
        }

        public void UnregisterEvents()
        {
            if (_manager == null)
                return;
            _manager.Dispose();
            _manager = null;
        }

        /// <summary>
        /// The dial-pad key of a keypad button; '\0' for the others.
        /// </summary>
        internal static char KeyOf(ButtonEvent button)
        {
            if (button >= ButtonEvent.PhoneKey0 && button <= ButtonEvent.PhoneKey9)
                return (char)('0' + (button - ButtonEvent.PhoneKey0));
            if (button == ButtonEvent.PhoneKeyStar)
                return '*';
            if (button == ButtonEvent.PhoneKeyPound)
                return '#';
            return '\0';
        }

        private void OnUiThread(Action action)
        {
            _dispatcher.BeginInvoke(action);
        }
    }
}
