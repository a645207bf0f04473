/*
 * Defines the immutable payload classes passed with the program's events: presence, contacts,
 * voicemail, call history, outgoing and dropped calls, line registration, call slots, video
 * windows and the main title. Each class only copies its constructor arguments into properties
 * with private setters, so a receiver cannot change them. A few classes extend others to add
 * fields, such as call messages on CallEventArgs, video size on the window event and the video
 * flag on the slot event. OutgoingCallEventArgs also defines two extra call-option flags beside
 * the plug-in options.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

using _soldeLin.ViewModel;
using _soldeLin.MyPhoneClient.CallHistory;
using _soldeLin.Model;

namespace _soldeLin.Helpers
{
    /// <summary>
    /// Carries two message counts, unread and old, stored exactly as given.
    /// </summary>
    public class MessageWaitingIndicatorEventArgs : EventArgs
    {
        public MessageWaitingIndicatorEventArgs(int unRead, int old)
        {
            UnRead = unRead;
            Old = old;
        }

        public int UnRead { get; private set; }
        public int Old { get; private set; }
    }

    /// <summary>
    /// With the one-argument constructor, Parameter stays null.
    /// </summary>
    public class ControlInViewEventArgs : EventArgs
    {
        public ControlInViewEventArgs(ControlInView ctrlInView)
        {
            ControlView = ctrlInView;
        }

        public ControlInViewEventArgs(ControlInView ctrlInView, object parameter)
        {
            ControlView = ctrlInView;
            Parameter = parameter;
        }

        public ControlInView ControlView { get; private set; }
        public object Parameter { get; private set; }
    }

    public class PresenceInfoEventArgs : EventArgs
    {
        public PresenceInfoEventArgs(UserPresenceInfo presenceInfo)
        {
            PresenceInfo = presenceInfo;
        }

        public UserPresenceInfo PresenceInfo { get; private set; }
    }

    public class VoiceMailInfoEventargs : EventArgs
    {
        public VoiceMailInfoEventargs(IVoicemailInfo voiceMailInfo)
        {
            VoiceMailInfo = voiceMailInfo;
        }

        public IVoicemailInfo VoiceMailInfo { get; private set; }
    }

    /// <summary>
    /// Each constructor sets at most one property. The parameterless one leaves both PhoneContact
    /// and NewContactNumber null.
    /// </summary>
    public class ContactInfoEventArgs : EventArgs
    {
        public ContactInfoEventArgs()
        {
        }

        public ContactInfoEventArgs(string number)
        {
            NewContactNumber = number;
        }

        public ContactInfoEventArgs(PhoneBookContact phoneBookContact)
        {
            PhoneContact = phoneBookContact;
        }

        public PhoneBookContact PhoneContact { get; private set; }
        public string NewContactNumber { get; private set; }
    }

    public class ConferenceInfoEventArgs : EventArgs
    {
        public ConferenceInfoEventArgs(ConferenceParticipantInfo conferenceInfo)
        {
            ConferenceInfo = conferenceInfo;
        }

        public ConferenceParticipantInfo ConferenceInfo { get; private set; }
    }

    public class CallHistoryEventArgs : EventArgs
    {
        public CallHistoryEventArgs(ICallHistoryVM callHistory)
        {
            CallHistoryItem = callHistory;
        }

        public ICallHistoryVM CallHistoryItem { get; private set; }
    }

    /// <summary>
    /// Built by the context-menu items and passed to IBiz.OnOutgoingCallChanged. Options defaults
    /// to MakeCallOptions.None when omitted.
    /// </summary>
    public class OutgoingCallEventArgs : EventArgs
    {
        public OutgoingCallEventArgs(string destinationNumber, CallDestinationType destinationType, MyPhonePlugins.MakeCallOptions options = MyPhonePlugins.MakeCallOptions.None)
        {
            Options = options;
            DestinationNumber = destinationNumber;
            DestinationType = destinationType;
        }

        public CallDestinationType DestinationType { get; private set; }
        public string DestinationNumber { get; private set; }
        public MyPhonePlugins.MakeCallOptions Options { get; private set; }

        /// <summary>
        /// The program's own options of an outgoing call, beside the plug-ins' ones: a video call,
        /// or a number only put in the dial pad's box (a second call to be dialled by the user).
        /// </summary>
        public static class OptionFlags
        {
            /// <summary>
            /// Each flag is a single bit: 0x100 is 256 and 0x200 is 512. They can be OR-ed
            /// together, so Video | SecondaryCall gives 0x300 in Options.
            /// </summary>
            public const MyPhonePlugins.MakeCallOptions Video = (MyPhonePlugins.MakeCallOptions)0x100;
            public const MyPhonePlugins.MakeCallOptions SecondaryCall = (MyPhonePlugins.MakeCallOptions)0x200;
        }
    }

    /// <summary>
    /// Identifies the call to drop by its id in string form.
    /// </summary>
    public class DropCallEventArgs : EventArgs
    {
        public string CallIdStr { get; private set; }

        public DropCallEventArgs(string callIdStr)
        {
            CallIdStr = callIdStr;
        }
    }

    /// <summary>
    /// Carries a quality index, a value and whether automatic quality is on, stored as given.
    /// </summary>
    public class VideoQualityEventArgs : EventArgs
    {
        public int Index { get; private set; }
        public int Value { get; private set; }
        public bool Auto { get; private set; }

        public VideoQualityEventArgs(int index, int value, bool auto)
        {
            Index = index;
            Value = value;
            Auto = auto;
        }
    }

    public class LineRegistrationEventArgs : EventArgs
    {
        public LineRegistrationEventArgs(int slot)
        {
            SlotNumber = slot;
        }

        public int SlotNumber { get; private set; }
    }

    /// <summary>
    /// Adds an integer code to the slot number of the line that became unregistered.
    /// </summary>
    public class LineUnregisteredEventArgs : EventArgs
    {
        public LineUnregisteredEventArgs(int slot, int code)
        {
            SlotNumber = slot;
            Code = code;
        }

        public int SlotNumber { get; private set; }
        public int Code { get; private set; }
    }

    public class NewCallEventArgs : EventArgs
    {
        /// <summary>
        /// The arguments come in the order previous slot, then new slot, the reverse of the order
        /// in which the properties are assigned.
        /// </summary>
        public NewCallEventArgs(int prevSlot, int newSlot, VCEWindows8Agent.IVCECall call, MyPhoneLocalConnection localConnection)
        {
            SlotNumber = newSlot;
            PrevSlotNumber = prevSlot;
            Call = call;
            LocalConnection = localConnection;
        }

        public int PrevSlotNumber { get; private set; }
        public int SlotNumber { get; private set; }
        public VCEWindows8Agent.IVCECall Call { get; private set; }
        public MyPhoneLocalConnection LocalConnection { get; private set; }
    }

    public class CallEventArgs : EventArgs
    {
        public CallEventArgs(VCEWindows8Agent.IVCECall call)
        {
            Call = call;
        }

        public VCEWindows8Agent.IVCECall Call { get; private set; }
    }

    /// <summary>
    /// Holds the slot, request type and failure code as raw integers, with no mapping applied.
    /// </summary>
    public class CallRequestFailedEventArgs : EventArgs
    {
        public CallRequestFailedEventArgs(int slot, int type, int code)
        {
            SlotNumber = slot;
            Type = type;
            Code = code;
        }

        public int SlotNumber { get; private set; }
        public int Type { get; private set; }
        public int Code { get; private set; }
    }

    /// <summary>
    /// Inherits the call from CallEventArgs and adds the text content of the message.
    /// </summary>
    public class CallMessageArrivedEventArgs : CallEventArgs
    {
        public CallMessageArrivedEventArgs(VCEWindows8Agent.IVCECall call, string smsContent)
            : base(call)
        {
            SmsContent = smsContent;
        }

        public string SmsContent { get; private set; }
    }

    /// <summary>
    /// Pairs a call with the native window handle of its video, wrapped in a HandleRef.
    /// </summary>
    public class CallVideoWndChangedEventArgs : EventArgs
    {
        public CallVideoWndChangedEventArgs(VCEWindows8Agent.IVCECall call, System.Runtime.InteropServices.HandleRef wndHandle)
        {
            Call = call;
            WndHandle = wndHandle;
        }

        public VCEWindows8Agent.IVCECall Call { get; private set; }
        public System.Runtime.InteropServices.HandleRef WndHandle { get; private set; }
    }

    /// <summary>
    /// Extends the window event with the new video size as unsigned width and height.
    /// </summary>
    public class CallVideoWndSizeChangedEventArgs : CallVideoWndChangedEventArgs
    {
        public CallVideoWndSizeChangedEventArgs(VCEWindows8Agent.IVCECall call, System.Runtime.InteropServices.HandleRef wndHandle, uint width, uint height)
            : base(call, wndHandle)
        {
            Width = width;
            Height = height;
        }

        public uint Width { get; private set; }
        public uint Height { get; private set; }
    }

    public class SlotChangedEventArgs : EventArgs
    {
        public SlotChangedEventArgs(int slot)
        {
            SlotNumber = slot;
        }

        public int SlotNumber { get; private set; }
    }

    /// <summary>
    /// Adds whether video should be enabled for the answered call in the given slot.
    /// </summary>
    public class IncomingCallAnsweredEventArgs : SlotChangedEventArgs
    {
        public IncomingCallAnsweredEventArgs(int slot, bool enableVideo)
            : base(slot)
        {
            EnableVideo = enableVideo;
        }

        public bool EnableVideo { get; private set; }
    }

    /// <summary>
    /// Carries the text for the main window title.
    /// </summary>
    public class MainTitleEventArgs : EventArgs
    {
        public string MainTitle { get; private set; }
        public MainTitleEventArgs(string title)
        {
            MainTitle = title;
        }
    }
}
