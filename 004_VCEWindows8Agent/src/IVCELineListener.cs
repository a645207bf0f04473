/*
 * Receives line events: registration, unregistration with a code, new calls, message-waiting
 * counts and reprovision requests, on top of ILineController.
 */
namespace VCEWindows8Agent
{
    public interface IVCELineListener : ILineController
    {
        void registered(IVCELine line, int registeredLineIndex, string contact);
        void unregistered(IVCELine line, int code);
        void newCall(IVCELine line, IVCECall call);
        void message_waiting(IVCELine line, int unread, int old);
		void needReprovision(IVCELine line);
    }
}
