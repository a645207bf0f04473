/*
 * Exposes call history actions as static commands for bindings: each getter wraps a static handler
 * in a new DelegateCommand, and each handler expects a CallHistoryVM parameter and silently
 * ignores anything else. One handler opens the new-contact view prefilled with the call's other
 * party number; the other asks for confirmation and only then deletes the record and returns to
 * the call history view.
 */
namespace _soldeLin.Helpers
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using _soldeLin;
    using _soldeLin.Helpers;
    using Telerik.Windows.Controls;
    using _soldeLin.AppWindows;


    #region CallHistoryCommand

    /// <summary>
    /// CallHistory Commands
    /// </summary>
    public class CallHistoryCommands
    {
        /// <summary>
        ///The instance
        /// </summary>
        private static readonly CallHistoryCommands _instance = new CallHistoryCommands();

        #region Public Property

        /// <summary>
        /// Gets the AddContactCommand.
        /// </summary>
        /// <value>
        /// The AddContactCommand.
        /// </value>
        public static ICommand AddContactCommand
        {
            // A new command object is built on every read of the property.
            get { return new DelegateCommand(AddContact); }
        }

        #region DeleteCallHistoryRecordCommand

        /// <summary>
        /// Gets the DeleteCallHistoryRecordCommand.
        /// </summary>
        /// <value>
        /// The DeleteCallHistoryRecordCommand.
        /// </value>
        public static ICommand DeleteCallHistoryRecordCommand
        {
            get { return new DelegateCommand(DeleteCallHistoryRecord); }
        }
        #endregion
        #endregion
       
        
        #region Public Method
        
        /// <summary>
        /// Adds the contact.
        /// </summary>
        /// <param name="x">The x.</param>
        public static void AddContact(object x)
        {
            var callHistoryVM = x as CallHistoryVM;
            if (callHistoryVM == null) 
            {
                return;
            }

            // Fetches the new-contact view from the main window; the application's main window
            // must be a MainWindow, or this cast throws.
            var newContactWindow = ((MainWindow)Application.Current.MainWindow).GetControl(ControlInView.NewPhoneBookContact) as _soldeLin.Views.NewPhoneBookContact;

            // Raises the edit-contact change with null contact info before the number is set, so
            // the number is written after that notification has run.
            Biz.Instance.OnEditContactInfoOperationChanged(new ContactInfoEventArgs(null));
            if (newContactWindow != null)
            {
                // Skipped when the control lookup yields nothing that is a NewPhoneBookContact.
                newContactWindow.SetMobileNumber(callHistoryVM.Party.OtherPartyNumber);
            }
        }

        /// <summary>
        /// Deletes the call history record.
        /// </summary>
        /// <param name="x">The call history record.</param>
        public static void DeleteCallHistoryRecord(object x)
        {
            var selectedCallHistory = x as CallHistoryVM;
            if (selectedCallHistory == null)
            {
                return;
            }

            var messageBox = new MessageWindow(Application.Current.TryFindResource("CallHistory_Delete").ToString(), Application.Current.TryFindResource("CallHistory_DeleteConfirmMessage").ToString(), Application.Current.MainWindow, true);
            // The callback runs on confirmation; it deletes the record, then raises a view change
            // back to the call history.
            messageBox.ShowFakeDialog(()=>
            {
                CallHistoryCollectionVM.Instance.Delete(selectedCallHistory);

                Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.CallHistory));
            }, null);
        }


        #endregion
    }
        

    #endregion
}
