/*
 * Shows actions for one call-history entry: each time it becomes visible it shows the
 * add-to-contact button only for an unknown contact outside a transfer, and its back button
 * returns the shared view to the call history.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using _soldeLin.MyPhoneClient.CallHistory;

namespace _soldeLin.Views
{
    public partial class CallHistoryInfoOperations : UserControl
    {
        public CallHistoryInfoOperations()
        {
            InitializeComponent();
            // A local null blocks any inherited context, so the button is left as it is until a
            // view model is assigned.
            this.DataContext = null;
        }

        private void SetOperationsState()
        {
            // A null or differently typed context leaves the button's visibility unchanged.
            ICallHistoryVM chvm = this.DataContext as ICallHistoryVM;

            if (chvm != null)
            {
                bool isInTransfer = Biz.Instance.IsInTransfer;

                this.btnAddToContact.Visibility = chvm.Party.IsContactUnknown && !isInTransfer
                  ? Visibility.Visible
                  : Visibility.Collapsed;
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if( (bool)e.NewValue)
            {
                SetOperationsState();
            }
        }

        private void btnGoBack_Click(object sender, RoutedEventArgs e)
        {
            Biz.Instance.OnControlInViewChanged(new Helpers.ControlInViewEventArgs(ControlInView.CallHistory));
        }
    }
}
