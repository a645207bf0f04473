// Stand-in for the headset SDK's wrapper over the headset device runtime (not available here):
// what the wrapper's events carry, with only the members the program reads.
using System;
using Interop.Plantronics;

namespace Plantronics.UC.SpokesWrapper
{
    /// <summary>Carried by Spokes.Attached.</summary>
    public class AttachedArgs : EventArgs
    {
    }

    /// <summary>Carried by Spokes.ButtonPress.</summary>
    public class ButtonPressArgs : EventArgs
    {
        public ButtonPressArgs(HeadsetButton headsetButton)
        {
            this.headsetButton = headsetButton;
        }

        public HeadsetButton headsetButton { get; private set; }
    }

    /// <summary>Carried by Spokes.CallAnswered: the id the call was reported under.</summary>
    public class CallAnsweredArgs : EventArgs
    {
        public CallAnsweredArgs(int callId)
        {
            CallId = callId;
        }

        public int CallId { get; private set; }
    }

    /// <summary>Carried by Spokes.CallEnded: the id the call was reported under.</summary>
    public class CallEndedArgs : EventArgs
    {
        public CallEndedArgs(int callId)
        {
            CallId = callId;
        }

        public int CallId { get; private set; }
    }
}
