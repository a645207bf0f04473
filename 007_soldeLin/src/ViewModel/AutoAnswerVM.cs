/*
 * Provides a bindable command that sends a request over the shared App.Channel to turn DND off,
 * plus an IsEnabled flag for binding. The command handler calls SetDNDStatus(false), which sends
 * its request without a callback, so the server's reply is never read and only send errors are
 * logged.
 */
using System;
using System.Windows.Input;
using MyPhoneClientChannelNet.Interfaces;
using MyPhone;
using MyPhone.Notifications;
using ProtoBuf;
using _soldeLin.Interfaces;
using Telerik.Windows.Controls;


namespace _soldeLin.ViewModel
{
    public class AutoAnswerVM : BaseNotifyPropertyChanged
    {
        private bool _isEnabled;
        private readonly ICommand _autoAnswerCommand;

        public AutoAnswerVM()
        {
            _autoAnswerCommand = new DelegateCommand(btnAutoAnswer_Click);
        }

        public ICommand AutoAnswerCommand
        {
            get { return _autoAnswerCommand; }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                // The equality check keeps the IsEnabled notification from firing when the value
                // has not changed.
                if (_isEnabled != value)
                {
                    _isEnabled = value; OnPropertyChanged("IsEnabled");
                }
            }
        }

        /// <summary>
        /// Method to call when AutoAnswer button clicked
        /// </summary>
        /// <param name="sender"></param>
        private void btnAutoAnswer_Click(object sender)
        {
            // Always passes false, so the command clears DND rather than toggling it.
            SetDNDStatus(false);
        }

        /// <summary>
        /// Method to set the DND status
        /// </summary>
        /// <param name="status"></param>
        private void SetDNDStatus(bool status)
        {
            try
            {
                // When there is no channel or it is not authenticated, nothing is sent and the
                // click silently does nothing.
                if (App.Channel != null && App.Channel.IsAuthenticated)
                {
                    // BeginRequest gets null for its callback and state, so only exceptions thrown
                    // while sending reach the catch below.
                    RequestChangeStatus req = new RequestChangeStatus() { DND = status };
                    if (App.Channel != null)
                        App.Channel.BeginRequest(req, null, null);
                }
            }
            catch (Exception exp)
            {
                Log.Error("Error occurred when setting DND status in dial pad view");
                Log.Exception(exp);
            }
        }

    }
}
