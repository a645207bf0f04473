/*
 * Supplies a fixed call status that describes no call at all: identifiers and names are empty
 * strings, every flag is false, the originator type is Unknown and the state is Idle.
 */
using System;
using MyPhonePlugins;

namespace _soldeLin.Plugins
{
    /// <summary>
    /// Holds no state, so every instance returns the same answers and one instance can be reused
    /// wherever a CallStatus value is required.
    /// </summary>
    class EmptyCallStatus : CallStatus
    {
        public string CallID
        {
            get { return string.Empty; }
        }

        public bool Incoming
        {
            get { return false; }
        }

        public bool IsHold
        {
            get { return false; }
        }

        public bool IsMuted
        {
            get { return false; }
        }

        public string Originator
        {
            get { return string.Empty; }
        }

        public string OriginatorName
        {
            get { return string.Empty; }
        }

        public OriginatorType OriginatorType
        {
            get { return OriginatorType.Unknown; }
        }

        public string OtherPartyName
        {
            get { return String.Empty; }
        }

        public string OtherPartyNumber
        {
            get { return string.Empty; }
        }

        public CallState State
        {
            get { return CallState.Idle; }
        }
    }
}
