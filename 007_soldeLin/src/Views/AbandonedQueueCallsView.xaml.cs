/*
 * Code-behind for a control that lists abandoned queue calls in grdAbandonedCalls and takes its
 * view model through the AbandonedQueueCallsVM dependency property. Setting LayoutRoot's
 * DataContext to the control lets the XAML bind to that property, while the control's own
 * DataContext stays whatever its parent gives it. The context menu takes its items from the view
 * model at each opening, and a command copies a selected call's number.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using _soldeLin.Helpers;
using _soldeLin.MyPhoneClient.CallHistory;

namespace _soldeLin.Views
{
    public partial class AbandonedQueueCallsView: UserControl
    {
        public static readonly DependencyProperty AbandonedQueueCallsVMProperty = DependencyProperty.Register("AbandonedQueueCallsVM", typeof(IAbandonedQueueCallsVM), typeof(AbandonedQueueCallsView), new FrameworkPropertyMetadata(null));
        public IAbandonedQueueCallsVM AbandonedQueueCallsVM {
            get { return (IAbandonedQueueCallsVM)GetValue(AbandonedQueueCallsVMProperty);}
            set { SetValue(AbandonedQueueCallsVMProperty, value); }
        }

        public AbandonedQueueCallsView()
        {
            InitializeComponent();

            LayoutRoot.DataContext = this;
        }

        private void RadContextMenu_Opening(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            var clickedItem = ((Telerik.Windows.Controls.RadContextMenu)sender).GetClickedElement<ListBoxItem>();
            var call = clickedItem?.DataContext as IAbandonedQueueCall;
            // A click outside a list item, or on one whose data is not a call, marks the event
            // handled and sets no items. Otherwise the view model receives the clicked call
            // together with every selected call.
            if (call == null)
            {
                e.Handled = true;
                return;
            }
            //found no other way but to set it explicitly at opening
            ((Telerik.Windows.Controls.RadContextMenu) sender).ItemsSource = AbandonedQueueCallsVM.CreateContextMenu(
                call,
                grdAbandonedCalls.SelectedItems.OfType<IAbandonedQueueCall>().ToList()
                );
        }

        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var item = grdAbandonedCalls.SelectedItem as IAbandonedQueueCall;
            // Copies only when exactly one row is selected; with three rows selected, nothing is
            // copied.
            if (item != null && grdAbandonedCalls.SelectedItems.Count <= 1)
                ClipboardHelper.SetText(item.Number);
        }
    }
}
