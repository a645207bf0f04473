using System;
using System.Collections.Generic;
using System.Windows;
using _soldeLin.ExtendedControls;
using _soldeLin.ViewModel;
using MyPhone.Notifications;

namespace _soldeLin.AppWindows
{
    /// <summary>
    /// A message with OK, or OK and Cancel when it asks for confirmation; optionally a text to
    /// enter or a device registration to choose.
    /// </summary>
    public partial class MessageWindow : MyWindow
    {
        public MessageWindow(string title, string message, Window owner, bool confirm = false)
        {
            InitializeComponent();
            Title = title;
            txtMessage.Text = message;
            if (owner != null && owner != this && owner.IsLoaded)
                Owner = owner;
            btnCancel.Visibility = confirm ? Visibility.Visible : Visibility.Collapsed;
        }

        public bool ShowInputTextBox
        {
            get { return txtInput.Visibility == Visibility.Visible; }
            set { txtInput.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Checks the entered text before OK closes the window; false keeps it open.
        /// </summary>
        public Func<string, bool> ValidateEnteredText { get; set; }

        public string EnteredText
        {
            get { return txtInput.Text; }
        }

        /// <summary>
        /// The registrations to choose from (one line per device).
        /// </summary>
        public List<DeviceRegistration> Registrations
        {
            get { return lstRegistrations.ItemsSource as List<DeviceRegistration>; }
            set
            {
                lstRegistrations.ItemsSource = value;
                lstRegistrations.Visibility = value != null ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The chosen registration as the server sends it, to be taken as the desk phone; null
        /// when none is chosen.
        /// </summary>
        public Registration SelectedRegistration
        {
            get
            {
                var device = lstRegistrations.SelectedItem as DeviceRegistration;
                if (device == null)
                    return null;
                return new Registration
                {
                    Action = ActionType.FullUpdate,
                    Id = device.ID,
                    Contact = Convert.ToString(device.Contact),
                    SourceAddress = device.SourceAddress,
                    UserAgent = device.UserAgent
                };
            }
        }

        protected override bool Validate()
        {
            return !ShowInputTextBox || ValidateEnteredText == null || ValidateEnteredText(EnteredText);
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            _CloseOk();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            _CloseCancel();
        }
    }
}
