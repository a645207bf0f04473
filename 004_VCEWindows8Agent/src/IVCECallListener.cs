/*
 * Callbacks through which a call reports to the application: state changes (dialing, ringing,
 * established, hold, held, ended), failed requests, arriving messages, remote data changes, and
 * video window and stream events. Every method receives the IVCECall it concerns, so one listener
 * can serve several calls.
 */
namespace VCEWindows8Agent
{
    public interface IVCECallListener
    {
        void dialing(IVCECall call);
        void ringing(IVCECall call);
        void established(IVCECall call);
        void hold(IVCECall call);
        void held(IVCECall call);
        void ended(IVCECall call);
		void RequestFailed(IVCECall call, int type, int code);
		void RemoteAttachedDataChanged(IVCECall call);
		void message_arrived(IVCECall call, string smsContent);

		void videoInWndCreated(IVCECall call, VCEVideoDeviceDesc desc);
		void videoInWndDestroyed(IVCECall call, VCEVideoDeviceDesc desc);
		void videoInWndSizeChanged(IVCECall call, VCEVideoDeviceDesc desc);
		void videoInStarted(IVCECall call, VCEVideoDeviceDesc desc);
		void videoOutStarted(IVCECall call, VCEVideoDeviceDesc desc, string captureDeviceGuid);
		void videoOutStopped(IVCECall call);

		void sipChatSupported(IVCECall call, string clientId);
    }
}
