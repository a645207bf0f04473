/*
 * A settings dialog that shows the groups visibility, call filter and view settings panels for the
 * view models it is given, and reports the user's choice through DialogResult. The caller passes
 * working copies and applies them only if ShowDialog returns true.
 */
using _soldeLin.ViewModel;
using _soldeLin.ViewModel.Switchboard;
using _soldeLin.Views.Switchboard;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace _soldeLin.AppWindows
{
    /// <summary>
    /// Interaction logic for SwitchboardSettingsWindow.xaml
    /// </summary>
    public partial class SwitchboardSettingsWindow : Window
    {
        public SwitchboardSettingsWindow(Window parent, SwitchboardVM switchboardVM, GroupsVisibilityDialogVM groupsDialogVM)
        {
            this.Owner = parent;
            InitializeComponent();

            // The call filter and view settings panels share one SwitchboardVM, so changes in
            // either land in the same copy.
            GroupsPresenter.Content = groupsDialogVM;
            CallFilterPresenter.Content = switchboardVM;
            ViewSettingsPresenter.Content = switchboardVM;
            SwitchboardVM = switchboardVM;
            GroupsDialogVM = groupsDialogVM;

            // With this window as the DataContext, bindings can reach SwitchboardModes and both
            // view model properties.
            LayoutRoot.DataContext = this;
        }

        public SwitchboardVM SwitchboardVM { get; private set; }
        public GroupsVisibilityDialogVM GroupsDialogVM { get; private set; }

        /// <summary>
        /// The modes offered: the wallboard and queue manager modes need a professional licence.
        /// </summary>
        public SwitchboardMode[] SwitchboardModes
        {
            get
            {
                bool professional = DialPadOperationsVM.Instance.CurrentUserProfileInfo.IsProfessionalLicense;
                // Rebuilt on every read, keeping the enum's declared order. A non-professional
                // user gets every value except the two excluded ones.
                return ((SwitchboardMode[])Enum.GetValues(typeof(SwitchboardMode)))
                    .Where(m => professional || (m != SwitchboardMode.WallboardMode && m != SwitchboardMode.QueueManagerMode)).ToArray();
            }
        }


        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
                DragMove();
        }

        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window shown with ShowDialog and becomes that call's
            // return value.
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
