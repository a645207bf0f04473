using System;

namespace _soldeLin.Headset
{
    /// <summary>
    /// What a headset integration acts on: the call control whose events it raises.
    /// </summary>
    interface IDeviceManager
    {
        HeadsetEvents Events { get; }
    }

    /// <summary>
    /// A headset integration: reports the program's calls to its device, and rings by itself when
    /// the device can.
    /// </summary>
    interface IHeadsetManager : IDisposable
    {
        bool IsActive { get; }

        bool IsRingerSupported { get; }

        void AudioDeviceChanged();
    }

    /// <summary>
    /// The actions a headset asks for. Raised on the headset's thread: handlers move to the UI
    /// thread themselves.
    /// </summary>
    class HeadsetEvents
    {
        public class ButtonEventArgs : EventArgs
        {
            public ButtonEvent Button { get; set; }

            public bool Value { get; set; }
        }

        public event Action<int> AnswerCall;
        public event Action<int> EndCall;
        public event Action RejectCall;
        public event Action Flash;
        public event EventHandler<ButtonEventArgs> ButtonPressed;

        public void OnAnswerCall(int slot)
        {
            var handler = AnswerCall;
            if (handler != null)
                handler(slot);
        }

        public void OnEndCall(int slot)
        {
            var handler = EndCall;
            if (handler != null)
                handler(slot);
        }

        public void OnRejectCall()
        {
            var handler = RejectCall;
            if (handler != null)
                handler();
        }

        public void OnFlash()
        {
            var handler = Flash;
            if (handler != null)
                handler();
        }

        public void OnButtonPressed(ButtonEventArgs e)
        {
            var handler = ButtonPressed;
            if (handler != null)
                handler(this, e);
        }
    }
}
