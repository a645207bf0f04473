using System;
using System.Windows;
using VCEWindows8Agent;
using _soldeLin.ViewModel;
using _soldeLin.Helpers;
using _soldeLin.Views;

namespace _soldeLin
{
    /// <summary>
    /// Engine callbacks and control requests can arrive off the UI thread, so each one is queued to
    /// the dispatcher with BeginInvoke and returns before the work runs.
    /// </summary>
    public class LineListener : IVCELineListener, ILineController
    {
        #region Properties

        public IVCELine Line { get; set; }
        public IVCECall Call { get; set; }

        #endregion

        #region Constructor

        public LineListener() { }

        public LineListener(IVCELine line)
        {
            Line = line;
        }

        #endregion

        #region IVCELineListener interface

        /// <summary>
        /// Now the new call is identified and ready to be shown on the UI
        /// </summary>
        /// <param name="line"></param>
        /// <param name="call"></param>
        public void newCall(IVCELine line, IVCECall call)
        {
            // Queued rather than run directly, so Biz code that checks for the UI thread does not
            // fail.
            Application.Current.Dispatcher.BeginInvoke(new Action(() => Biz.Instance.newCall(line, call, null)));
        }

        /// <summary>
        /// This this callback method is invoked once a line is registered to the PBX
        /// </summary>
        /// <param name="line"></param>
        /// <param name="registeredLineIndex">1 - System, 2 - Alt1</param>
        public void registered(IVCELine line, int registeredLineIndex, string contact)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() => Biz.Instance.registered(line, registeredLineIndex, contact)));
        }

        /// <summary>
        /// This this callback method is invoked once a line is unregistered from the PBX
        /// </summary>
        /// <param name="line"></param>
        /// <param name="code">if code!=200 OK then unregistration was unintensional</param>
        public void unregistered(IVCELine line, int code)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() => Biz.Instance.unregistered(line, code)));
        }

        /// <summary>
        /// This is the callback method used to diagnose received VM messages
        /// </summary>
        /// <param name="line"></param>
        /// <param name="unread"></param>
        /// <param name="old"></param>
        public void message_waiting(IVCELine line, int unread, int old)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() => Biz.Instance.message_waiting(line, unread, old)));
        }

        /// <summary>
        /// A callback method to diagnose the need for a reprovision.
        /// </summary>
        /// <param name="line"></param>
        public void needReprovision(IVCELine line)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() => Biz.Instance.needReprovision(line)));
        }

        #endregion

        #region ILineController interface

        public void MakeCall(string from, string to, string subject, bool video)
        {
            // The DialPad lookup assumes the main window is a MainWindow with that control; a null
            // there throws on the UI thread.
            Action act = () =>
            {
                MainWindow mainWindow = Application.Current.MainWindow as MainWindow;

                DialPadView dialPad = mainWindow.GetControl(ControlInView.DialPad) as DialPadView;
                // Focus stealing is unlocked before dialing and locked again afterwards. An
                // exception in between leaves it unlocked.
                mainWindow.LockFocusStealing(false);

                // Find next free call slot
                int calSlot = Biz.Instance.GetFirstFreeCallSlot();
                // The slot must be chosen before MakeOutgoingCall so the call goes into the free
                // slot. The from and subject arguments are not used.
                dialPad.HandleCallSlotChanged(calSlot, video);

                dialPad.MakeOutgoingCall(to, CallDestinationType.Extension, null, video);

                mainWindow.UnlockFocusStealing();
            };

            Application.Current.Dispatcher.BeginInvoke(act);
        }

        public void Answer(IVCECall call, bool video)
        {
            Action act = () =>
            {
                DialPadView dialPad = (Application.Current.MainWindow as MainWindow).GetControl(ControlInView.DialPad) as DialPadView;
                // The slot is read from the call when the queued action runs, not when Answer is
                // called.
                dialPad.IncomingCallAnswer(call.getCallSlot(), video);
            };

            Application.Current.Dispatcher.BeginInvoke(act);
        }

        public void Drop(IVCECall call)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() => { Biz.Instance.DropCall(call); }));
        }

        public void Activate(IVCECall call)
        {
            // A non-null call switches to its slot or retrieves it from hold; a null call means
            // hold whatever is in the current slot.
            if (call != null)
            {
                Action act = () =>
                {
                    DialPadView dialPad = (Application.Current.MainWindow as MainWindow).GetControl(ControlInView.DialPad) as DialPadView;
                    // Switching slots never retrieves the call; it must already be in the current
                    // slot for a retrieve to happen.
                    if (call.getCallSlot() != Biz.Instance.GetCurrentSlot())
                    {
                        // Switch to different tab (calling HandleCallSlotChanged)
                        dialPad.HandleCallSlotChanged(call.getCallSlot(), false);
                    }
                    else
                    {
                        if (call.getState() == VCEManagedCallState.HOLD)
                        {
                            Biz.Instance.RetrieveCall(call);
                        }
                    }
                };

                Application.Current.Dispatcher.BeginInvoke(act);
            }
            else
            {
                // Hold the call in the current slot
                Action act = () =>
                {
                    // The current slot is read when the action runs, so it reflects any slot
                    // changes queued earlier.
                    call = Biz.Instance.GetCallInSlot(Biz.Instance.GetCurrentSlot());
                    Biz.Instance.HoldCall(call);
                };

                Application.Current.Dispatcher.BeginInvoke(act);
            }
        }

        public void Divert(IVCECall call, string to)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() => Biz.Instance.DivertCall(call, to)));
        }

        #endregion
    }
}
