/*
 * A WPF user control that shows either a filtered call history list or the abandoned queue calls
 * list, chosen by its State dependency property. When State changes, the registered callback runs
 * StateChanged, which switches the visible grid and maps the state to the filter held in
 * _callFilter. It then calls Refresh, which reads that filter and builds a fresh view model for
 * the shown list. Each time the control becomes visible, GetNewState picks a list from the user's
 * unseen call notifications and passes it to SetState.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using _soldeLin.MyPhoneClient;
using _soldeLin.MyPhoneClient.CallHistory;
using _soldeLin.ViewModel;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.Interfaces;

namespace _soldeLin.Views
{
    /// <summary>
    /// Interaction logic for CallHistoryView.xaml
    /// </summary>
    public partial class CallHistoryView : UserControl
    {
        /// <summary>
        /// Written by StateChanged and read by Refresh; it keeps its last value while the abandoned
        /// calls list is shown.
        /// </summary>
        private CallHistoryType _callFilter = CallHistoryType.AllCalls;

        /// <summary>
        /// WPF runs StatePropertyChanged only when the value really changes, so this default alone
        /// never triggers StateChanged.
        /// </summary>
        public static readonly DependencyProperty StateProperty =
            DependencyProperty.Register("State", typeof(CallHistoryViewState), typeof(CallHistoryView),
                                        new FrameworkPropertyMetadata(CallHistoryViewState.ShowingAllCalls,
                                                                      StatePropertyChanged));

        public CallHistoryViewState State
        {
            get { return (CallHistoryViewState)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        public static readonly DependencyProperty CallHistoryProperty =
            DependencyProperty.Register("CallHistory", typeof(ICallHistoryCollectionVM), typeof(CallHistoryView),
                                        new FrameworkPropertyMetadata(null, null));

        public ICallHistoryCollectionVM CallHistory
        {
            get { return (ICallHistoryCollectionVM)GetValue(CallHistoryProperty); }
            set { SetValue(CallHistoryProperty, value); }
        }

        public static readonly DependencyProperty AbandonedQueueCallsVMProperty =
            DependencyProperty.Register("AbandonedQueueCallsVM", typeof(IAbandonedQueueCallsVM), typeof(CallHistoryView),
                new FrameworkPropertyMetadata(null, null));

        public IAbandonedQueueCallsVM AbandonedQueueCallsVM
        {
            get { return (IAbandonedQueueCallsVM)GetValue(AbandonedQueueCallsVMProperty); }
            set { SetValue(AbandonedQueueCallsVMProperty, value); }
        }

        public CallHistoryView()
        {
            InitializeComponent();
            // Binding LayoutRoot rather than the control lets the XAML bind to CallHistory and
            // AbandonedQueueCallsVM, while the control's own DataContext stays as its parent sets
            // it.
            LayoutRoot.DataContext = this;
        }

        private static void StatePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            (sender as CallHistoryView).StateChanged();
        }

        private void StateChanged()
        {
            CallHistoryViewState newState = State;

            // The clear button is offered only for the unfiltered list and is hidden for every
            // filtered or abandoned view.
            btnClear.Visibility = (newState == CallHistoryViewState.ShowingAllCalls) ? Visibility.Visible : Visibility.Collapsed;

            if (newState == CallHistoryViewState.ShowingAbandonedQueueCalls)
            {
                var callNotifications = DialPadOperationsVM.Instance.CurrentUserProfileInfo.CallNotifications;

                // Opening the abandoned list marks those calls as seen, so GetNewState stops
                // forcing this list on the next show.
                callNotifications.UnseenAbandonedCalls = false;

                grdCallHistory.Visibility = Visibility.Collapsed;
                abandonedQueueCalls.Visibility = Visibility.Visible;
            }
            else
            {
                // Any state not listed falls to default and shows all calls; for example,
                // ShowingOutgoingCalls sets the filter to Outgoing.
                switch (newState)
                {
                    case CallHistoryViewState.ShowingAllCalls:
                    default:
                        _callFilter = CallHistoryType.AllCalls;
                        break;
                    case CallHistoryViewState.ShowingMissedCalls:
                        _callFilter = CallHistoryType.Missed;
                        break;
                    case CallHistoryViewState.ShowingReceivedCalls:
                        _callFilter = CallHistoryType.Received;
                        break;
                    case CallHistoryViewState.ShowingOutgoingCalls:
                        _callFilter = CallHistoryType.Outgoing;
                        break;
                }

                grdCallHistory.Visibility = Visibility.Visible;
                abandonedQueueCalls.Visibility = Visibility.Collapsed;
            }

            // This must come after the filter is set, because Refresh reads _callFilter to build
            // the list.
            Refresh();
        }

        private void Refresh()
        {
            if (State == CallHistoryViewState.ShowingAbandonedQueueCalls)
            {
                // A new view model is created on each refresh and replaces the bound one, which
                // reloads the list.
                AbandonedQueueCallsVM = new AbandonedQueueCallsVM(
                    DialPadOperationsVM.Instance.ResourceLoader, Biz.Instance);
            }
            else
            {
                CallHistory = new CallHistoryCollectionVM(DialPadOperationsVM.Instance.ResourceLoader, _callFilter);
                // This runs for every history state, including all calls, not only the missed
                // list.
                ResetMissedCalls();
            }
        }

        public void ResetMissedCalls()
        {
            // It sends nothing when there is no profile, no authenticated channel, or a missed
            // count of zero or less.
            if (DialPadOperationsVM.Instance.CurrentUserProfileInfo == null
                || App.Channel == null || !App.Channel.IsAuthenticated
                || DialPadOperationsVM.Instance.CurrentUserProfileInfo.MissedCallsCount <= 0)
            {
                return;
            }

            try
            {
                var msg = new RequestResetMyMissedCalls();

                // The request is begun with no callback, so the unseen flag below is cleared
                // without waiting for the server's reply. If sending throws, that line is skipped
                // and the flag keeps its value.
                App.Channel.BeginRequest(msg, null, null);
                DialPadOperationsVM.Instance.CurrentUserProfileInfo.CallNotifications.UnseenMissedCalls = false;
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when resetting missed calls count");
                Log.Exception(ex);
            }
        }

        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// Each state button carries its state in Tag.
        /// </summary>
        private void btnState_Click(object sender, RoutedEventArgs e)
        {
            // The cast throws if a button's Tag does not hold a CallHistoryViewState.
            SetState((CallHistoryViewState)((FrameworkElement)sender).Tag);
        }

        /// <summary>
        /// Each time the view is shown it picks the list to show and loads it afresh.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Hiding the view does nothing; only becoming visible selects and reloads a list.
            if ((bool)e.NewValue)
            {
                SelectState();
            }
        }

        /// <summary>
        /// An unseen kind that changed last wins first; after that, unseen abandoned calls beat
        /// unseen missed calls; otherwise the current state is kept. For example, with
        /// LastChangedProperty = MissedCalls and both kinds unseen, the result is
        /// ShowingMissedCalls.
        /// </summary>
        private CallHistoryViewState GetNewState()
        {
            var callNotifications = DialPadOperationsVM.Instance.CurrentUserProfileInfo.CallNotifications;

            if ((callNotifications.LastChangedProperty == CallNotificationsVM.LastChanged.AbandonedCalls) &&
                (callNotifications.UnseenAbandonedCalls))
            {
                return CallHistoryViewState.ShowingAbandonedQueueCalls;
            }
            if ((callNotifications.LastChangedProperty == CallNotificationsVM.LastChanged.MissedCalls) &&
                (callNotifications.UnseenMissedCalls))
            {
                return CallHistoryViewState.ShowingMissedCalls;
            }
            if (callNotifications.UnseenAbandonedCalls) return CallHistoryViewState.ShowingAbandonedQueueCalls;
            if (callNotifications.UnseenMissedCalls) return CallHistoryViewState.ShowingMissedCalls;

            return State;
        }

        public void SelectState()
        {
            CallHistoryViewState newState = GetNewState();

            SetState(newState);
        }

        public void SetState(CallHistoryViewState newState)
        {
            // Setting an equal value would not raise the change callback, so the list is refreshed
            // directly here.
            if (newState == State)
            {
                Refresh();
            }
            else
            {
                State = newState;
            }
        }
    }
}
