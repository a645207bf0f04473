/*
 * A dialog owned by the given window that shows the supplied WallboardQueuesDialogVM in
 * QueuesPresenter and exposes it as WallboardDialogVM, so the caller can read it once OK
 * (DialogResult true) or Cancel (false) closes the dialog. The window can be dragged and
 * minimized.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using _soldeLin.ViewModel;
using _soldeLin.Views.Switchboard;

namespace _soldeLin.AppWindows
{
    public partial class WallboardSettingsWindow : Window
    {
        public WallboardSettingsWindow(Window parent, WallboardQueuesDialogVM wallboardQueuesDialogVM)
        {
            this.Owner = parent;
            this.InitializeComponent();
            // The view model is placed directly as the presenter's content, while the rest of the
            // layout binds to the window.
            this.QueuesPresenter.Content = wallboardQueuesDialogVM;
            this.WallboardDialogVM = wallboardQueuesDialogVM;
            LayoutRoot.DataContext = this;
        }

        public WallboardQueuesDialogVM WallboardDialogVM { get; private set; }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
