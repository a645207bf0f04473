/*
 * Code-behind for a profile status combo box. When the combo loads, its drop-down button gets a
 * transparent background and no border. Each item's edit button closes the drop-down and opens the
 * call forwarding window on the view matching that item's position in the profile list.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using _soldeLin.AppWindows;
using _soldeLin.Helpers;
using _soldeLin.MyPhoneClient;
using _soldeLin.ViewModel;
using Telerik.Windows.Controls;

namespace _soldeLin.Views
{
    /// <summary>
    /// Interaction logic for ProfileSelectControlV2.xaml
    /// </summary>
    public partial class ProfileSelectControlV2 : UserControl
    {
        #region Constructor

        public ProfileSelectControlV2()
        {
            InitializeComponent();
        }

        #endregion

        private void cmbProfileStatus_Loaded(object sender, RoutedEventArgs e)
        {
            // The button is looked up by its template part name; if the template has no such part,
            // nothing changes.
            var button = UIElementManager.Instance.FindVisualChildByName<RadToggleButton>(sender as DependencyObject, "PART_DropDownButton");
            if (button != null)
            {
                button.Background = new SolidColorBrush(Colors.Transparent);
                button.BorderThickness = new Thickness(0);
            }
        }

        private void btnEditProfile_Click(object sender, RoutedEventArgs e)
        {
            cmbProfileStatus.IsDropDownOpen = false;

            var item = (sender as FrameworkElement).DataContext as IForwardingProfileVM;
            if (item == null) return;

            // The item's position is cast to ForwardingProfileView, so the list order must match
            // the enum order; the item at index 1 opens enum value 1.
            int index = DialPadOperationsVM.Instance.CurrentUserProfileInfo.ProfileStatusItems.IndexOf(item);
            if (index < 0) return;

            // CloseOnMainView is set to true before the window is shown.
            var window = new CallForwardingMainWindow { CloseOnMainView = true, CurrentView = (ForwardingProfileView)index };
            window.Show();
        }
    }
}
