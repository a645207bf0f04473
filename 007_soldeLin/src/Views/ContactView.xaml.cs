/*
 * Code-behind for a view that shows one phone-book contact with edit, delete and back buttons. A
 * contact arrives through SetDataContext, and each time the control becomes visible
 * SetOperationsState decides whether edit and delete are offered. Edit raises an event on
 * Biz.Instance carrying the contact. Delete asks for confirmation, then sends a delete request and
 * returns to the contact list on success. Back switches to that list directly.
 */
using Microsoft.Lync.Model.Conversation;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;

using MyPhone.Notifications;
using _soldeLin.AppWindows;
using _soldeLin.Core.Helpers;

namespace _soldeLin.Views
{
    public partial class ContactView
    {
        public ContactView()
        {
            InitializeComponent();
            // Starting with no contact means SetOperationsState keeps edit and delete collapsed
            // until a contact is supplied.
            DataContext = null;
        }

        private async System.Threading.Tasks.Task SetOperationsState()
        {
            // Both buttons are hidden first, so every path that fails a check below leaves them
            // collapsed.
            btnEdit.Visibility = Visibility.Collapsed;
            btnDelete.Visibility = Visibility.Collapsed;

            var contact = DataContext as PhoneBookContact;
            if (contact != null)
            {
                var canModify = await App.GetServices().GetPhoneBookService().CanModifyCompanyPhoneBook();
                var isInTransfer = Biz.Instance.IsInTransfer;

                // Company phone-book contacts need the modify permission from the phone-book
                // service; personal contacts need none; any other contact type keeps the buttons
                // hidden.
                if (((contact.PhoneBookContactType == ContactType.CompanyPhonebook) && (canModify)) || (contact.PhoneBookContactType == ContactType.PersonalPhonebook))
                {
                    // While a transfer is in progress, editing and deleting stay unavailable even
                    // for permitted contacts.
                    if (!isInTransfer)
                    {
                        btnEdit.Visibility = Visibility.Visible;
                        btnDelete.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Setting the contact does not refresh the buttons; their state is recomputed the next
        /// time the control turns visible.
        /// </summary>
        public void SetDataContext(PhoneBookContact phBookContact)
        {
            DataContext = phBookContact;
        }

        private async void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the change to visible triggers the permission check; hiding the control leaves
            // the buttons as they were.
            if ((bool)e.NewValue)
            {
                await SetOperationsState();
            }
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext as PhoneBookContact != null)
            {
                // Listeners of the edit event receive the same contact object that this view
                // displays.
                Biz.Instance.OnEditContactInfoOperationChanged(new ContactInfoEventArgs((PhoneBookContact)DataContext));
            }
        }

        private void DeleteContact(PhoneBookContact contact)
        {
            if (contact != null)
            {
                try
                {
                    // Without an authenticated channel nothing happens and no message is shown to
                    // the user.
                    if (App.Channel != null && App.Channel.IsAuthenticated)
                    {
                        MessageWindow msgWindow = new MessageWindow(this.TryFindResource("CallHistory_Delete").ToString(),
                            this.TryFindResource("Contact_Delete_Confirm_Message").ToString(),
                            Application.Current.MainWindow, true);

                        // The request carries only the contact's type and ID, which identify the
                        // entry to delete.
                        var contactToDelete = new MyPhone.Notifications.Contact();
                        contactToDelete.ContactType = contact.PhoneBookContactType;
                        contactToDelete.Id = contact.ID;

                        // The request is built and sent inside the action handed to the
                        // confirmation window, not before it is shown.
                        msgWindow.ShowFakeDialog((Action)delegate
                        {
                            var request = new MyPhone.Notifications.RequestUpdateContact()
                            {
                                NewContact = contactToDelete,
                                Action = MyPhone.Notifications.ActionType.Deleted
                            };
                            RequestHelper.RunRequestAsync(request, delegate(bool success, ProtoBuf.IExtensible msg) 
                            {
                                // A failure without a ResponseAcknowledge, or one with a null
                                // message, is dropped without logging or user feedback.
                                if (!success)
                                {
                                    var answer = msg as ResponseAcknowledge;
                                    if (answer != null)
                                    {
                                        if (answer.Message != null)
                                        {
                                            // A rejection whose message starts with this fixed
                                            // server text, compared case-insensitively, is shown
                                            // to the user as a localized cannot-be-modified
                                            // notice; any other failure message is only logged.
                                            if (answer.Message.StartsWith("This contact entry cannot be modified because it was created / syncronized by 3CX Phone System Company Directory Manager via Microsoft Exchange / LDAP Services.",StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                MessageWindow message = new MessageWindow(this.TryFindResource("ContactValidation").ToString(),
                                                    this.TryFindResource("ContactCannotBeModified").ToString(),
                                                    Application.Current.MainWindow,false);
                                                message.Show();
                                            }
                                            else
                                            {
                                                Log.Error("Delete phone book contact failed: {0}", new object[] {answer.Message});
                                            }
                                        }
                                    }                                                                      
                                }
                                else
                                {
                                    // After a successful delete the view switches back to the
                                    // contact list, which drops this now-removed contact from
                                    // view.
                                    Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.PhoneBookContacts));
                                }
                            });
                        });
                    }

                }
                catch (Exception ex)
                {
                    // This catches failures raised while building the window or starting the
                    // request, such as a missing resource making ToString throw.
                    Log.Error("Error occurred when trying to delete contact");
                    Log.Exception(ex);
                }
            }
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var pbContact = DataContext as PhoneBookContact;
                if (pbContact != null)
                {
                    DeleteContact(pbContact);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when trying to delete contact");
                Log.Exception(ex);
            }
        }

        private void btnGoBack_Click(object sender, RoutedEventArgs e)
        {
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.PhoneBookContacts));
        }
    }
}
