using System;

namespace MyPhoneCTI
{
    /// <summary>
    /// Controls a phone device and checks availability of its CTI commands.
    /// </summary>
    public interface PhoneDevice
    {
        /// <summary>
        /// Each command method acts only if the device has a definition for it.
        /// GetSupportedCTICommands reports which ones do.
        /// </summary>
        void Answer();
        void Reject();
        void SpeakerOnOff();
        void Hold();
        void Mute();
        void MakeCall(string number);
        void BlindTransfer(string number);
        void AttendantTransfer(string number);
        void FinalizeTransfer();
        void TransferCmd();

        // phone does whatever this equates to, usually sends a network CTI message. ('0' to '9', '*', '#')
        bool PressDialKey(char key);
        // whether the phone is one of the supported phone models
        bool IsModelSupported { get; }
        // gets a list of supported functions
        string[] GetSupportedFunctions();

        // gets the supported CTI commands
        CTISupportedCommands GetSupportedCTICommands();

        /// <summary>
        /// Resets non-essential members for the connection. Mostly meant for resetting command handlers.
        /// </summary>
        void Reset();


        /// <summary>
        /// These are used to provide credentials to the CTI network layer in authenticated CTI use cases.
        /// </summary>
        string Username { get; set; }        
        string Password { get; set; }

        /// <summary>
        /// This contains the extension and host of the phone being controlled.
        /// </summary>
        SipURI Contact { get; }

    }//PhoneDevice

    /// <summary>
    /// Each value is a distinct bit, so one value can carry any mix of commands.
    /// </summary>
    [Flags]
    public enum CTISupportedCommands
    {
        /// <summary>
        /// No commands defined. Dial keys are never reported here.
        /// </summary>
        None = 0,
        SpeakerOnOff = 1,
        MakeCall = 2,
        Answer = 4,
        Reject = 8,
        BXfer = 16,
        Hold = 32,
        Mute = 64,
        Transfer = 128,
        AttendantTransfer = 256,
        FinalizeTransfer = 512
    }
}
