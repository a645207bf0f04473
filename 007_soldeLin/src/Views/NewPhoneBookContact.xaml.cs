/*
 * Runs the phone-book contact form. When Biz raises EditContactInfoOperationChanged, it fills the
 * fields from the contact to edit, or clears them for a new one (optionally prefilled with a
 * number), and switches the view to this form. Save checks that a name or company is given, maps
 * the fields onto a Contact and sends it as an insert or an update through RequestHelper. Success
 * or Cancel goes back to the contact list, and a failure shows the server's message. _edited
 * carries the contact being changed from the event to Save.
 */
using System.Windows;
using System.Windows.Controls;
using _soldeLin.AppWindows;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;
using MyPhone.Notifications;

namespace _soldeLin.Views
{
    /// <summary>
    /// Adds a phone-book contact or changes one: it opens on Biz's EditContactInfoOperationChanged
    /// (a contact to change, or none for a new one with the number given), and saves through
    /// RequestUpdateContact; the server's push updates the loaded list.
    /// </summary>
    public partial class NewPhoneBookContact : UserControl
    {
        /// <summary>
        /// This is null while a new contact is being created. On save it decides the request's
        /// action, whether an Id is sent and which phone book the contact goes to.
        /// </summary>
        private PhoneBookContact _edited;

        public NewPhoneBookContact()
        {
            InitializeComponent();
            Biz.Instance.EditContactInfoOperationChanged += Biz_EditContactInfoOperationChanged;
        }

        private void Biz_EditContactInfoOperationChanged(object sender, ContactInfoEventArgs e)
        {
            // A null event argument is treated as a new, empty contact. The number is applied
            // after SetContact so that it overwrites the cleared mobile field.
            SetContact(e == null ? null : e.PhoneContact);
            if (e != null && !string.IsNullOrEmpty(e.NewContactNumber))
            {
                SetMobileNumber(e.NewContactNumber);
            }
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.NewPhoneBookContact));
        }

        public void SetMobileNumber(string number)
        {
            txtMobile.Text = number;
        }

        /// <summary>
        /// Fills the form from the contact to change, or empties it for a new personal contact.
        /// </summary>
        private void SetContact(PhoneBookContact contact)
        {
            _edited = contact;
            var c = contact ?? new PhoneBookContact();
            // Company is ticked only for an existing company contact. The box can be changed only
            // for a new contact and only when the user may modify the company phone book, and an
            // edit keeps the contact's original type on save.
            chkCompany.IsChecked = contact != null && contact.PhoneBookContactType == ContactType.CompanyPhonebook;
            chkCompany.IsEnabled = contact == null && PhoneBookContactVM.CanModifyCompanyPhoneBook();
            txtFirstName.Text = c.FirstName;
            txtLastName.Text = c.LastName;
            txtCompany.Text = c.CompanyName;
            txtMobile.Text = c.Number;
            txtMobile2.Text = c.Mobile2;
            txtHome.Text = c.Home;
            txtHome2.Text = c.Home2;
            txtBusiness.Text = c.Business;
            txtBusiness2.Text = c.Business2;
            txtEmail.Text = c.Email;
            txtOther.Text = c.Other;
            txtBusinessFax.Text = c.BusinessFax;
            txtHomeFax.Text = c.HomeFax;
            txtPager.Text = c.Pager;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // At least one of first name, last name or company must be non-empty; otherwise a
            // message window is shown and nothing is sent.
            if (string.IsNullOrEmpty(txtFirstName.Text) && string.IsNullOrEmpty(txtLastName.Text) && string.IsNullOrEmpty(txtCompany.Text))
            {
                new MessageWindow(TryFindResource("ContactValidation") as string ?? string.Empty,
                    "Enter a name or a company.", Application.Current.MainWindow).Show();
                return;
            }
            // The extra fields go into the numbered AddressNumberOrData slots in a fixed order: 0
            // second mobile, 1 home, 2 second home, 3 business, 4 second business, 5 e-mail, 6
            // other, 7 business fax, 8 home fax, 9 pager. Changing this order changes which server
            // field each box writes.
            var contact = new Contact
            {
                ContactType = _edited != null ? _edited.PhoneBookContactType
                    : (chkCompany.IsChecked == true ? ContactType.CompanyPhonebook : ContactType.PersonalPhonebook),
                FirstName = txtFirstName.Text,
                LastName = txtLastName.Text,
                Company = txtCompany.Text,
                Number = txtMobile.Text,
                AddressNumberOrData0 = txtMobile2.Text,
                AddressNumberOrData1 = txtHome.Text,
                AddressNumberOrData2 = txtHome2.Text,
                AddressNumberOrData3 = txtBusiness.Text,
                AddressNumberOrData4 = txtBusiness2.Text,
                AddressNumberOrData5 = txtEmail.Text,
                AddressNumberOrData6 = txtOther.Text,
                AddressNumberOrData7 = txtBusinessFax.Text,
                AddressNumberOrData8 = txtHomeFax.Text,
                AddressNumberOrData9 = txtPager.Text
            };
            if (_edited != null)
            {
                // The Id is set only for an update, so the server knows which contact to replace;
                // a new contact is sent without one.
                contact.Id = _edited.ID;
            }
            var request = new RequestUpdateContact
            {
                NewContact = contact,
                Action = _edited != null ? ActionType.Updated : ActionType.Inserted
            };
            RequestHelper.RunRequestAsync(request, (success, msg) =>
            {
                if (success)
                {
                    Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.PhoneBookContacts));
                }
                else
                {
                    // The callback's second argument is the server's reply. Only a
                    // ResponseAcknowledge that carries a message gives a specific error text;
                    // anything else shows the generic one.
                    var ack = msg as ResponseAcknowledge;
                    new MessageWindow(TryFindResource("ContactValidation") as string ?? string.Empty,
                        ack != null && ack.Message != null ? ack.Message : "The contact could not be saved.",
                        Application.Current.MainWindow).Show();
                }
            }, TryFindResource("Msg_SendingRequest") as string);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.PhoneBookContacts));
        }
    }
}
