/*
 * A dialog, owned by the given window, in which the user picks a contact or types a name or
 * number. The choice is kept in Destination after DialPadOperationsVM strips its special
 * characters. Destination is set by a contact selection, by Return, or by OK when text is present.
 * OK sets DialogResult true and Cancel sets it false, and the caller reads Destination and
 * IsVoiceMail afterwards.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;

namespace _soldeLin.AppWindows
{
    public partial class ParkWithNoteWindow : Window
    {
        public ParkWithNoteWindow(Window parent)
        {
            // Owner is set before the XAML is loaded, which keeps the dialog tied to its parent
            // window.
            this.Owner = parent;
            this.InitializeComponent();
            LayoutRoot.DataContext = this;
        }
        
        public string Destination { get; set; }

        /// <summary>
        /// This window only ever sets it to false, when a contact is picked; otherwise it keeps the
        /// value the caller gave it.
        /// </summary>
        public bool IsVoiceMail { get; set; }

        #region event functions       

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the borderless dialog be dragged from any point that passes the left click up
            // to the window.
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }
        
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Empty text keeps the previous Destination, for example one already set by picking a
            // contact.
            if (!string.IsNullOrEmpty(this.txtEnterNameOrNumber.SearchText))
            {
                Destination = DialPadOperationsVM.Instance.StripSpecialCharaceters(this.txtEnterNameOrNumber.SearchText);
            }
            this.DialogResult = true;
        }


        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void txtEnterNameOrNumber_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.txtEnterNameOrNumber.SelectedItem != null)
            {
                var selectedContact = this.txtEnterNameOrNumber.SelectedItem as PhoneBookContact;
                this.txtEnterNameOrNumber.SearchText = string.Empty;
                // Parentheses and dashes are removed before stripping, e.g. "(555) 123-4567"
                // becomes "555 1234567".
                this.txtEnterNameOrNumber.SearchText = selectedContact.OwnNumber.Trim().Replace("(", string.Empty).Replace(")", string.Empty).Replace("-", string.Empty);

                Destination = DialPadOperationsVM.Instance.StripSpecialCharaceters(this.txtEnterNameOrNumber.SearchText);
                // Picking a contact replaces any voicemail choice.
                IsVoiceMail = false;
            }
        }

        private void txtEnterNameOrNumber_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }

        private void txtEnterNameOrNumber_KeyDown(object sender, KeyEventArgs e)
        {
            // Return only updates Destination; it does not close the dialog.
            if (e.Key == Key.Return)
            {
                if (!string.IsNullOrEmpty(this.txtEnterNameOrNumber.SearchText))
                {
                    Destination = DialPadOperationsVM.Instance.StripSpecialCharaceters(this.txtEnterNameOrNumber.SearchText);
                }
            }
        }

        #endregion
    }
}
