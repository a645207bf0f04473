/*
 * Code-behind for the wallboard control. It exposes the queue statistics, a view model and a clock
 * value as dependency properties, and its XAML binds to them because LayoutRoot's DataContext is
 * the control itself. A dispatcher timer sets Time to the current time every second; it is enabled
 * on Loaded and disabled on Unloaded. Right-clicking either gauge swaps which of the two waiting
 * time tiles is visible.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using _soldeLin.ExtendedControls;
using _soldeLin.MyPhoneClient.Queue;
using _soldeLin.ViewModel.Wallboard;
using QueueStatistic = _soldeLin.MyPhoneClient.Queue.QueueStatistic;

namespace _soldeLin.Views.Switchboard
{
    public partial class Wallboard : UserControl
    {
        public static readonly DependencyProperty StatisticProperty =
            DependencyProperty.Register("Statistic",
                typeof(QueueStatistic.OverallQueuesStatisticVM), typeof(Wallboard),
                new FrameworkPropertyMetadata(null));

        public QueueStatistic.OverallQueuesStatisticVM Statistic
        {
            get { return (QueueStatistic.OverallQueuesStatisticVM)GetValue(StatisticProperty); }
            set { SetValue(StatisticProperty, value); }
        }

        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel",
                typeof(WallboardVM), typeof(Wallboard),
                new FrameworkPropertyMetadata(null));

        public WallboardVM ViewModel
        {
            get { return (WallboardVM)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }


        /// <summary>
        /// The default DateTime.Now is evaluated once, when the property is registered, so Time
        /// shows that moment until the first timer tick.
        /// </summary>
        public static readonly DependencyProperty TimeProperty =
            DependencyProperty.Register("Time",
                typeof(DateTime), typeof(Wallboard),
                new FrameworkPropertyMetadata(DateTime.Now));

        public DateTime Time
        {
            get { return (DateTime)GetValue(TimeProperty); }
            set { SetValue(TimeProperty, value); }
        }

        private readonly DispatcherTimer _timer;

        public Wallboard()
        {
            this.InitializeComponent();

            // Ticks run at ApplicationIdle priority, so clock updates wait behind higher priority
            // dispatcher work.
            _timer = new DispatcherTimer(TimeSpan.FromSeconds(1), DispatcherPriority.ApplicationIdle, DateTimeTimerCallback, this.Dispatcher);
            LayoutRoot.DataContext = this;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Enabling and disabling follows load state, so the clock stops updating while the
            // control is out of the tree.
            _timer.IsEnabled = true;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            _timer.IsEnabled = false;
        }

        private void DateTimeTimerCallback(object sender, EventArgs e)
        {
            Time = DateTime.Now;
        }

        private void WallboardGauge1_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // After either right-click handler runs, exactly one of the two tiles is visible.
            AverageWaitingTimeTile.Visibility = Visibility.Collapsed;
            TotalWaitingTimeTile.Visibility = Visibility.Visible;
        }

        private void WallboardGauge2_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            TotalWaitingTimeTile.Visibility = Visibility.Collapsed;
            AverageWaitingTimeTile.Visibility = Visibility.Visible;
        }
    }
}
