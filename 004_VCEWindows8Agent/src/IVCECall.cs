/*
 * Defines what one call offers: answering, dropping, holding, retrieving, diverting and
 * transferring it, recording, DTMF and SMS sending, audio muting, video transmission and
 * statistics queries. Every bool return value and bool parameter is marshalled as a one-byte
 * boolean, so the contract can cross an unmanaged boundary with a fixed layout. The call's events
 * go to the IVCECallListener given through setCallListener.
 */
using System.Runtime.InteropServices;
namespace VCEWindows8Agent
{
    public interface IVCECall
    {
        [return: MarshalAs(UnmanagedType.U1)]
        bool record([MarshalAs(UnmanagedType.U1)] bool recordOn);

        [return: MarshalAs(UnmanagedType.U1)]
        bool answer([MarshalAs(UnmanagedType.U1)] bool answerWithVideo);

        [return: MarshalAs(UnmanagedType.U1)]
        bool drop();

        [return: MarshalAs(UnmanagedType.U1)]
        bool hold();

        [return: MarshalAs(UnmanagedType.U1)]
        bool retrieve();

        [return: MarshalAs(UnmanagedType.U1)]
        bool divert(string destination);

        [return: MarshalAs(UnmanagedType.U1)]
        bool transferMute(string destination);

        /// <summary>
        /// Unlike divert and transferMute, which take a destination string, this takes the other
        /// call object itself.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool transferAttendant(IVCECall call);

        [return: MarshalAs(UnmanagedType.U1)]
        bool sendDTMF(int code, int length, int type);

		VCEManagedCallState getState();

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsCancelled();

        [return: MarshalAs(UnmanagedType.U1)]
        bool sendSMS(string text);

        void setCallSlot(int slot);
        int getCallSlot();

		VCECallInfo getCallInfo();
        string getTag3CX();

		void muteMicrophone([MarshalAs(UnmanagedType.U1)] bool microphoneMuted);
		void muteSound([MarshalAs(UnmanagedType.U1)] bool soundMuted);
		[return: MarshalAs(UnmanagedType.U1)]
		bool isMicrophoneMuted();
		[return: MarshalAs(UnmanagedType.U1)]
		bool isSoundMuted();

		void StartVideoTransmission();
		void StopVideoTransmission();
		void SelectCaptureDevice(string guid);
		void ApplyVideoParams();
		[return: MarshalAs(UnmanagedType.U1)]
		bool SetVideoQualityParam(int index, int value, [MarshalAs(UnmanagedType.U1)]  bool _auto);
		VCEVideoStreamStat getVideoStreamStat();
		void allowSipChat();

        void setCallListener(IVCECallListener callListener);

        /// <summary>
        /// Each entry pairs a stream id with incoming and outgoing quality ratings.
        /// </summary>
        StreamStatistics[] GetStreamStatistics();
    }
}
