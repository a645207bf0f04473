using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;
using Telerik.Windows;
using Telerik.Windows.Controls;

namespace _soldeLin.Views
{
    /// <summary>
    /// The phone book: the loaded contacts (PhoneBookContactVM), searched and paged through the
    /// contacts controller's paging manager; a double click opens the contact's operations, a right
    /// click its menu.
    /// </summary>
    public partial class ContactsView : UserControl
    {
        public ContactsView()
        {
            InitializeComponent();
            lstContacts.ItemsSource = PhoneBookContactVM.Instance.PhoneBookContacts;
            // The contact editor listens for Biz's edit requests from the time it exists; it is
            // made with the phone book, so the contact operations' Edit reaches it.
            var main = App.GetMainWindow();
            if (main != null)
            {
                main.GetControl(ControlInView.NewPhoneBookContact);
            }
        }

        private async Task Reload()
        {
            try
            {
                await ContactsDataChanged.GetManager().Reload(txtSearch.Text ?? string.Empty);
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when loading the phone book");
                Log.Exception(ex);
            }
        }

        private async void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                await Reload();
            }
        }

        private async void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (IsVisible)
            {
                await Reload();
            }
        }

        private async void lstContacts_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (ScrollHelper.ShouldLoadMore(e))
            {
                await ContactsDataChanged.GetManager().OnScroll();
            }
        }

        private void lstContacts_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var contact = lstContacts.SelectedItem as PhoneBookContact;
            if (contact == null)
            {
                return;
            }
            var operations = App.GetMainWindow().GetControl(ControlInView.ContactInfoPhoneOperations) as ContactInfoOperations;
            if (operations != null)
            {
                operations.SetDataContext(contact);
            }
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.ContactInfoPhoneOperations));
        }

        /// <summary>
        /// The menu of the contact under the pointer: its calls, conference, chat and e-mail
        /// (ContextMenuHelper), then copying the number its row shows. Off any contact it stays
        /// closed.
        /// </summary>
        private void contactsContextMenu_Opening(object sender, RadRoutedEventArgs e)
        {
            var menu = (RadContextMenu)sender;
            var clickedItem = menu.GetClickedElement<ListBoxItem>();
            var contact = clickedItem?.DataContext as PhoneBookContact;
            if (contact == null)
            {
                e.Handled = true;
                return;
            }
            lstContacts.SelectedItem = contact;

            var items = ContextMenuHelper.CreateEmptyContextMenu();
            var menuHelper = ContextMenuHelper.Create();
            menuHelper.PopulateContactContextMenu(items, contact);
            if (!string.IsNullOrEmpty(contact.OwnNumber))
            {
                menuHelper.AddCopyToClipboardMenuItem(items, contact.OwnNumber);
            }
            menu.ItemsSource = items;
        }

        private void btnNew_Click(object sender, RoutedEventArgs e)
        {
            Biz.Instance.OnEditContactInfoOperationChanged(new ContactInfoEventArgs());
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.DialPad));
        }
    }
}
