/*
 * A contact-detail panel shows one phone book contact's actions and turns button clicks into
 * calls, chat, conference, e-mail, edit and delete requests. A contact arrives through
 * SetDataContext, but SetOperationsState only recomputes the buttons when the control becomes
 * visible. It reads the contact's fields, the current user's profile and the call state held by
 * Biz and DialPadOperationsVM. Action clicks all go to ActionButton_Click, which picks the contact
 * field by which button was pressed, matching that button's visibility rule. Edit, delete and go
 * back hand over to Biz events that switch the view; delete first asks for confirmation and sends
 * a request over the authenticated channel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using _soldeLin.ViewModel;
using _soldeLin.AppWindows;
using _soldeLin.Helpers;
using _soldeLin.Model;
using Telerik.Windows.Controls;
using MyPhone.Notifications;

namespace _soldeLin.Views
{
    using System.Windows.Controls;

    public partial class ContactInfoOperations : UserControl
    {
        public ContactInfoOperations()
        {
            this.InitializeComponent();

            // With no contact set, SetOperationsState only collapses edit and delete; every other
            // button keeps the state it had from XAML or from the previous contact.
            this.DataContext = null;

        }

        /// <summary>
        /// Recomputes visibility and enablement of the buttons from the current contact and the
        /// live call state; nothing is cached, so each showing of the control reflects the state at
        /// that moment.
        /// </summary>
        private void SetOperationsState()
        {
            // Edit and delete are reset first so they stay hidden for a null contact, a company
            // entry the user may not modify, or a transfer in progress.
            btnEdit.Visibility = System.Windows.Visibility.Collapsed;
            btnDelete.Visibility = System.Windows.Visibility.Collapsed;

            PhoneBookContact contact = this.DataContext as PhoneBookContact;
            if (contact != null)
            {
                bool canModifyCompanyPhoneBook = PhoneBookContactVM.CanModifyCompanyPhoneBook();
                // A contact is the user's own when its extension equals the active profile's; with
                // no profile it is never own. For example, both being 101 gives true, which hides
                // the PBX actions and chat.
                bool isMyExtension = (DialPadOperationsVM.Instance.CurrentUserProfileInfo != null) && (contact.ExtensionNumber == DialPadOperationsVM.Instance.CurrentUserProfileInfo.ExtensionNumber);
                bool isInTransfer = Biz.Instance.IsInTransfer;
                bool isCTIEstablishedNotInTransfer = Biz.Instance.IsCTIEstablishedNotInTransfer;
                // Voicemail, conference, intercom and chat share one rule: the contact has an
                // extension, it is not the user's own and no transfer is running. Contact
                // extension 205, own 101, no transfer gives Visible.
                System.Windows.Visibility pbxActionButtons = (!isMyExtension && !isInTransfer && !string.IsNullOrEmpty(contact.ExtensionNumber) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed);
                // Personal entries are editable; company entries only when the user may modify the
                // company phone book; both only outside a transfer.
                if (((contact.PhoneBookContactType == ContactType.CompanyPhonebook) && (canModifyCompanyPhoneBook)) || (contact.PhoneBookContactType == ContactType.PersonalPhonebook))
                {
                    if (!isInTransfer)
                    {
                        btnEdit.Visibility = System.Windows.Visibility.Visible;
                        btnDelete.Visibility = System.Windows.Visibility.Visible;
                    }
                }



                // Plain call buttons depend only on the number being present, so unlike the
                // e-mail, other, fax and pager buttons they stay visible during a transfer.
                btnCallExtension.Visibility = (string.IsNullOrEmpty(contact.ExtensionNumber)) ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                btnCallMobile.Visibility = (string.IsNullOrEmpty(contact.Number)) ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;

                btnLeaveVoiceMail.Visibility = pbxActionButtons;
                btnConference.Visibility = pbxActionButtons;
                btnIntercom.Visibility = pbxActionButtons;
                btnChat.Visibility = pbxActionButtons;


                // ContactData0 to ContactData4 back the second mobile, the two home and the two
                // business buttons; ActionButton_Click reads the same fields for the same buttons.
                btnCallMobile2.Visibility = (string.IsNullOrEmpty(contact.ContactData0)) ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                btnCallHome.Visibility = (string.IsNullOrEmpty(contact.ContactData1)) ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                btnCallHome2.Visibility = (string.IsNullOrEmpty(contact.ContactData2)) ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                btnCallBusiness.Visibility = (string.IsNullOrEmpty(contact.ContactData3)) ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                btnCallBusiness2.Visibility = (string.IsNullOrEmpty(contact.ContactData4)) ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;

                // ContactData5 to ContactData9 are the e-mail, other, business fax, home fax and
                // pager values, hidden while a transfer runs even when filled.
                btnEmailAddress.Visibility = (string.IsNullOrEmpty(contact.ContactData5) || isInTransfer) ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                btnOther.Visibility = (string.IsNullOrEmpty(contact.ContactData6) || isInTransfer) ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                btnBusinessFax.Visibility = (string.IsNullOrEmpty(contact.ContactData7) || isInTransfer) ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                btnHomeFax.Visibility = (string.IsNullOrEmpty(contact.ContactData8) || isInTransfer) ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                btnPager.Visibility = (string.IsNullOrEmpty(contact.ContactData9) || isInTransfer) ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;

                // While a CTI call is established outside a transfer, these buttons stay visible
                // but disabled; chat, edit and delete are not touched here.
                btnCallExtension.IsEnabled = !isCTIEstablishedNotInTransfer;
                btnCallMobile.IsEnabled = !isCTIEstablishedNotInTransfer;
                btnLeaveVoiceMail.IsEnabled = !isCTIEstablishedNotInTransfer;
                btnConference.IsEnabled = !isCTIEstablishedNotInTransfer;
                btnIntercom.IsEnabled = !isCTIEstablishedNotInTransfer;
                btnCallMobile2.IsEnabled = !isCTIEstablishedNotInTransfer;
                btnCallHome.IsEnabled = !isCTIEstablishedNotInTransfer;
                btnCallHome2.IsEnabled = !isCTIEstablishedNotInTransfer;
                btnCallBusiness.IsEnabled = !isCTIEstablishedNotInTransfer;
                btnCallBusiness2.IsEnabled = !isCTIEstablishedNotInTransfer;

                btnEmailAddress.IsEnabled = !isCTIEstablishedNotInTransfer;
                btnOther.IsEnabled = !isCTIEstablishedNotInTransfer;
                btnBusinessFax.IsEnabled = !isCTIEstablishedNotInTransfer;
                btnHomeFax.IsEnabled = !isCTIEstablishedNotInTransfer;
                btnPager.IsEnabled = !isCTIEstablishedNotInTransfer;

                // Chat overrides the shared PBX rule set above with two further checks: the user's
                // own chat status being Do Not Disturb, and the extension being blocked for chat
                // on that contact's bridge.
                if (string.IsNullOrEmpty(contact.ExtensionNumber) ||
                    (DialPadOperationsVM.Instance.CurrentUserProfileInfo != null && DialPadOperationsVM.Instance.CurrentUserProfileInfo.ChatStatus == ChatStatusType.DoNotDisturb) ||
                    DialPadOperationsVM.Instance.IsExtensionBlockedForChat(contact.ExtensionNumber, contact.BridgeNumber) || isInTransfer || isMyExtension)
                {
                    btnChat.Visibility = System.Windows.Visibility.Collapsed;
                }
                else 
                {
                    btnChat.Visibility = System.Windows.Visibility.Visible;
                }
                
            }

            // Each showing starts at the top of the list of actions.
            scrollViewer.ScrollToTop();
        }

        #region [ Event Handlers ]

        /// <summary>
        /// Assigning the contact does not refresh the buttons by itself; SetOperationsState runs on
        /// the next change to visible.
        /// </summary>
        public void SetDataContext(PhoneBookContact phBookContact)
        {
            this.DataContext = phBookContact;
        }

        /// <summary>
        /// Only the change to visible recomputes; hiding leaves the buttons as they were.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                SetOperationsState();
            }
        }

        /// <summary>
        /// The edit view is opened through a Biz event carrying the contact; nothing happens when
        /// no contact is set.
        /// </summary>
        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            PhoneBookContact contact = this.DataContext as PhoneBookContact;
            if (contact != null)
            {
                Biz.Instance.OnEditContactInfoOperationChanged(new ContactInfoEventArgs(contact));
            }
        }

        /// <summary>
        /// Does nothing unless the channel exists and is authenticated; otherwise it shows a
        /// confirmation window, sends the deletion from the action handed to that window, and
        /// reacts to the server's answer.
        /// </summary>
        private void DeleteContact(PhoneBookContact contact)
        {
            if (contact != null)
            {
                try
                {
                    if ((App.Channel != null) && (App.Channel.IsAuthenticated))
                    {
                        MessageWindow msgWnd = new MessageWindow(this.TryFindResource("CallHistory_Delete").ToString(), this.TryFindResource("Contact_Delete_Confirm_Message").ToString(), Application.Current.MainWindow, true);

                        // The request carries only the contact type and ID, with Action set to
                        // Deleted; no other contact fields are filled.
                        MyPhone.Notifications.Contact myPhonePersonalContact = new MyPhone.Notifications.Contact();
                        myPhonePersonalContact.ContactType = contact.PhoneBookContactType;
                        myPhonePersonalContact.Id = contact.ID;
                        msgWnd.ShowFakeDialog(new Action(() => {
                            MyPhone.Notifications.RequestUpdateContact requestDelContact = new RequestUpdateContact
                            {
                                NewContact = myPhonePersonalContact,
                                Action = MyPhone.Notifications.ActionType.Deleted
                            };
                            RequestHelper.RunRequestAsync(requestDelContact, (success, msg) =>
                            {
                                if (!success)
                                {
                                    // On failure the response is read as an acknowledgement; its
                                    // text decides whether the user sees a validation window or
                                    // the error is only logged.
                                    MyPhone.Notifications.ResponseAcknowledge responseStatus = msg as MyPhone.Notifications.ResponseAcknowledge;
                                    if (responseStatus != null && responseStatus.Message != null)
                                    {
                                        // Entries kept in sync by the company directory manager
                                        // are recognised by the fixed opening of the server's
                                        // message, compared without regard to case.
                                        if (responseStatus.Message.StartsWith("This contact entry cannot be modified because it was created / syncronized by BRIVOLIA Phone System Company Directory Manager via Microsoft Exchange / LDAP Services.", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            MessageWindow msgWnd1 = new MessageWindow(this.TryFindResource("ContactValidation").ToString(), this.TryFindResource("LDAPCompanyPhoneBookRemoveValidationMessage").ToString(), Application.Current.MainWindow);
                                            msgWnd1.Show();

                                        }
                                        else
                                            Log.Error("Delete phone book contact failed: {0}", responseStatus.Message);
                                        return;
                                    }
                                }
                                else
                                {
                                    // After a successful deletion the view returns to the phone
                                    // book contact list, as Go Back does.
                                    Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.PhoneBookContacts));
                                }
                            }
                            , null);
                        }), null);
                    }
                }
                catch (Exception ex)
                {
                    // Errors while building the windows or the request, such as a missing string
                    // resource making ToString fail on null, are logged and not passed on.
                    Log.Error("Error occurred when trying to delete contact");
                    Log.Exception(ex);
                }
            }
        }
        
        /// <summary>
        /// The contact is read at click time; with none set the click is ignored.
        /// </summary>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                PhoneBookContact contact = this.DataContext as PhoneBookContact;
                if (contact != null)
                {
                    DeleteContact(contact);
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

        /// <summary>
        /// Each action button does what the contact menu's item of the same name does
        /// (ContextMenuHelper), with the value its visibility rule in SetOperationsState reads.
        /// </summary>
        private void ActionButton_Click(object sender, RoutedEventArgs e)
        {
            PhoneBookContact contact = this.DataContext as PhoneBookContact;
            if (contact == null)
            {
                return;
            }
            // A fresh menu helper is created on each click.
            ContextMenuHelper menuHelper = ContextMenuHelper.Create();

            // The action is chosen by comparing the sender with each button field; chat uses the
            // contact's original extension number rather than ExtensionNumber, together with the
            // bridge number.
            if (sender == btnConference)
                menuHelper.StartConference(contact.ExtensionNumber);
            else if (sender == btnChat)
                menuHelper.StartChat(new ChatParticipantEventArgs(contact.OriginalExtensionNumber, menuHelper.GetFullName(contact), contact.BridgeNumber));
            else if (sender == btnEmailAddress)
                MainGlobalOperationsVM.Instance.EmailCommand.Execute(contact.ContactData5);
            else if (sender == btnCallExtension)
                menuHelper.MakeCall(new OutgoingCallEventArgs(contact.ExtensionNumber, CallDestinationType.Extension));
            else if (sender == btnLeaveVoiceMail)
                menuHelper.MakeCall(new OutgoingCallEventArgs(contact.ExtensionNumber, CallDestinationType.VoiceMailBox));
            else if (sender == btnIntercom)
                menuHelper.MakeCall(new OutgoingCallEventArgs(contact.ExtensionNumber, CallDestinationType.Intercom));
            else
            {
                // The other numbers are dialled as external numbers, as the menu's items are.
                string number =
                    sender == btnCallMobile ? contact.Number :
                    sender == btnCallMobile2 ? contact.ContactData0 :
                    sender == btnCallHome ? contact.ContactData1 :
                    sender == btnCallHome2 ? contact.ContactData2 :
                    sender == btnCallBusiness ? contact.ContactData3 :
                    sender == btnCallBusiness2 ? contact.ContactData4 :
                    sender == btnOther ? contact.ContactData6 :
                    sender == btnBusinessFax ? contact.ContactData7 :
                    sender == btnHomeFax ? contact.ContactData8 :
                    sender == btnPager ? contact.ContactData9 : null;
                // A sender matching no button, or an empty field, yields no call; every such
                // number is sent with the Mobile destination type.
                if (!string.IsNullOrEmpty(number))
                    menuHelper.MakeCall(new OutgoingCallEventArgs(number, CallDestinationType.Mobile));
            }
        }
        #endregion

    }
}
