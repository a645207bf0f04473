/*
 * A toggle button that opens a popup for choosing CTI mode or SIP phone mode. Either choice closes
 * the popup, sets UseCTI on the active profile if there is one, and asks the dial pad view model
 * from the DataContext to reconfigure accounts. Closing the popup resets IsChecked, so the button
 * can open it again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using _soldeLin.ViewModel;

namespace _soldeLin.Views
{
    /// <summary>
    /// Interaction logic for PhoneModeToggleButton.xaml
    /// </summary>
    public partial class PhoneModeToggleButton : UserControl
    {       
        public PhoneModeToggleButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This is null whenever the DataContext is not a DialPadOperationsVM.
        /// </summary>
        DialPadOperationsVM DialPadVM => DataContext as DialPadOperationsVM;

        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked",
            typeof(bool), typeof(PhoneModeToggleButton), new FrameworkPropertyMetadata(false));

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        private void btnCTIMode_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("turning on CTI...");
            // Closing the popup raises Closed, whose handler clears IsChecked.
            popupTogglePhoneOrCTI.IsOpen = false;

            var profile = Biz.Instance.GetActiveProfile();
            if (profile != null)
            {
                profile.UseCTI = true;
            }

            // Accounts are reconfigured even when there is no active profile to update.
            DialPadVM.ConfigureAccounts(false);

            Log.Info("CTI turned on");
        }

        private void btnPhoneMode_Click(object sender, RoutedEventArgs e)
        {
            Log.Info("turning on SIP...");

            popupTogglePhoneOrCTI.IsOpen = false;

            var profile = Biz.Instance.GetActiveProfile();
            if (profile != null)
            {
                profile.UseCTI = false;
            }

            DialPadVM.ConfigureAccounts(false);

            Log.Info("SIP turned on");
        }

        private void BtnTogglePhoneOrCTI_OnChecked(object sender, RoutedEventArgs e)
        {
            popupTogglePhoneOrCTI.IsOpen = true;
        }

        private void PopupTogglePhoneOrCTI_OnClosed(object sender, EventArgs e)
        {
            // Unchecking here keeps the toggle in step with the popup, however the popup was
            // closed.
            IsChecked = false;
        }
    }
}
