using System;
using System.Collections.Generic;
using System.Windows.Threading;
using _soldeLin.Helpers.Concurrent;
using _soldeLin.Model;
using _soldeLin.ViewModel;
using VCEWindows8Agent;

namespace _soldeLin
{
    /// <summary>
    /// One of Biz's call slots: the engine call or the phone-server connection it holds, with what
    /// the dial pad shows for it (established time, running call time, recording, video).
    /// </summary>
    public class CallSlot : ViewModelBase
    {
        public IVCECall call;
        public MyPhoneLocalConnection localConnection;
        public string localConnectionCallId = String.Empty;
        public CallGuid guid;
        // no line, no attended-transfer partner
        public int lineIdx = Biz.INVALID_INDEX;
        public int attTransferToSlot = Biz.INVALID_INDEX;
        public bool isIncoming;
        public bool wasDropped;
        public bool sipChatSupported;
        public DateTime establishedTime = DateTime.MinValue;
        public string lastTransferDestination = String.Empty;
        public readonly List<string> conferenceParticipants = new List<string>();

        private readonly DispatcherTimer _callTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
        private TimeSpan _callTimeSpan = TimeSpan.Zero;

        public CallSlot(IResourceLoader resourceLoader)
        {
            VideoVM = new VideoCallWindowVM(resourceLoader);
            _callTimer.Tick += (sender, e) =>
            {
                if (IsCallEstablished)
                    CallTimeSpan = DateTime.Now - establishedTime;
                else
                    _callTimer.Stop();
            };
        }

        public VideoCallWindowVM VideoVM { get; private set; }

        public bool IsCallEstablished { get; set; }

        public bool IsRecordOn { get; set; }

        /// <summary>
        /// Time since the call was established, updated each second while it lasts (the dial
        /// pad's call timer binds to it).
        /// </summary>
        public TimeSpan CallTimeSpan
        {
            get { return _callTimeSpan; }
            set { SetField(ref _callTimeSpan, value, () => CallTimeSpan); }
        }

        public void StartCallTimer()
        {
            CallTimeSpan = DateTime.Now - establishedTime;
            _callTimer.Start();
        }
    }
}
