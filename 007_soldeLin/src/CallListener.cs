/*
 * Relays the engine's call events to the Biz singleton, each wrapped in a lambda that Post queues,
 * so the engine's callback returns at once and Biz runs it later on the dispatcher. The two
 * video-start events first find the call's slot by the engine's slot number and start that slot's
 * incoming or preview renderer. The three input-window events do nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using VCEWindows8Agent;

namespace _soldeLin
{
    /// <summary>
    /// Hands the engine's call events to Biz. Like LineListener, each event is queued to the
    /// dispatcher, since Biz handles calls on the UI thread.
    /// </summary>
    public class CallListener : IVCECallListener
    {
        /// <summary>
        /// BeginInvoke queues the action and does not wait for it; actions queued at the same
        /// priority run in the order the engine raised them. Application.Current must still exist
        /// when an event arrives.
        /// </summary>
        private static void Post(Action action)
        {
            Application.Current.Dispatcher.BeginInvoke(action);
        }

        public void dialing(IVCECall call)
        {
            Post(() => Biz.Instance.dialing(call));
        }

        public void ringing(IVCECall call)
        {
            Post(() => Biz.Instance.ringing(call));
        }

        public void established(IVCECall call)
        {
            Post(() => Biz.Instance.established(call));
        }

        public void hold(IVCECall call)
        {
            Post(() => Biz.Instance.hold(call));
        }

        public void held(IVCECall call)
        {
            Post(() => Biz.Instance.held(call));
        }

        public void ended(IVCECall call)
        {
            Post(() => Biz.Instance.ended(call));
        }

        public void RequestFailed(IVCECall call, int type, int code)
        {
            Post(() => Biz.Instance.RequestFailed(call, type, code));
        }

        public void RemoteAttachedDataChanged(IVCECall call)
        {
            Post(() => Biz.Instance.RemoteAttachedDataChanged(call));
        }

        public void message_arrived(IVCECall call, string smsContent)
        {
            Post(() => Biz.Instance.message_arrived(call, smsContent));
        }

        /// <summary>
        /// The engine's video frames are drawn by the slot's renderers (VideoCallWindowVM's
        /// Incoming and Preview, started below); Biz has nothing to do for these.
        /// </summary>
        public void videoInWndCreated(IVCECall call, VCEVideoDeviceDesc desc) { }

        public void videoInWndDestroyed(IVCECall call, VCEVideoDeviceDesc desc) { }

        public void videoInWndSizeChanged(IVCECall call, VCEVideoDeviceDesc desc) { }

        public void videoInStarted(IVCECall call, VCEVideoDeviceDesc desc)
        {
            // The slot is looked up when the queued action runs, not when the event arrives; if no
            // slot has that number, the ?. skips starting the renderer.
            Post(() => Biz.Instance.GetCallSlotByNumber(call.getCallSlot())?.VideoVM.Incoming.Start(desc));
        }

        public void videoOutStarted(IVCECall call, VCEVideoDeviceDesc desc, string captureDeviceGuid)
        {
            Post(() =>
            {
                // The preview renderer is started before Biz is told about the outgoing stream,
                // but Biz is told even when no slot is found.
                Biz.Instance.GetCallSlotByNumber(call.getCallSlot())?.VideoVM.Preview.Start(desc);
                // The HandleRef pairs the engine's window handle with the call object, which keeps
                // the call reachable while the handle is used in an interop call.
                Biz.Instance.videoOutStarted(call, new HandleRef(call, new IntPtr(desc.Handle)));
            });
        }

        public void videoOutStopped(IVCECall call)
        {
            Post(() => Biz.Instance.videoOutStopped(call));
        }

        public void sipChatSupported(IVCECall call, string clientId)
        {
            Post(() => Biz.Instance.sipChatSupported(call, clientId));
        }
    }
}
