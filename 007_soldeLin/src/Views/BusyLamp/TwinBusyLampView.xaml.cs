/*
 * Shows one row's left and right lamps, and opens lamp settings when either side is clicked. The
 * settings window opens only on an authenticated channel, and only if the current user has at
 * least one local queue extension. One window is shared by all twin views; it is created on first
 * use and dropped when it closes. An existing lamp opens for editing; an empty slot opens a new
 * lamp at that slot's position.
 */
using _soldeLin.MyPhoneClient.BusyLamp;
using _soldeLin.ViewModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using _soldeLin.AppWindows;

namespace _soldeLin.Views.BusyLamp
{
    public partial class TwinBusyLampView : UserControl
    {
        /// <summary>
        /// No change callback is registered, so a new value only changes what the next click passes
        /// on.
        /// </summary>
        public static readonly DependencyProperty LeftLampProperty =
        DependencyProperty.Register("LeftLamp", typeof(IBusyLampField),
        typeof(TwinBusyLampView), new FrameworkPropertyMetadata(null));

        public IBusyLampField LeftLamp
        {
            get { return (IBusyLampField)GetValue(LeftLampProperty); }
            set { SetValue(LeftLampProperty, value); }
        }
        public static readonly DependencyProperty RightLampProperty =
        DependencyProperty.Register("RightLamp", typeof(IBusyLampField),
        typeof(TwinBusyLampView), new FrameworkPropertyMetadata(null));

        public IBusyLampField RightLamp
        {
            get { return (IBusyLampField)GetValue(RightLampProperty); }
            set { SetValue(RightLampProperty, value); }
        }
        public TwinBusyLampView()
        {
            InitializeComponent();
            LayoutRoot.DataContext = this;
        }
        /// <summary>
        /// Static, so every twin view shares one open settings window and a click only retargets it
        /// to a new lamp.
        /// </summary>
        static BlfSettingsWindow _blfSettingsWindow;
        private void showBlfSettingsWndow(IBusyLampField lamp)
        {
            // Without an authenticated channel the click is ignored, with no message.
            if (App.Channel == null || !App.Channel.IsAuthenticated)
                return;
            var queueExtensions = DialPadOperationsVM.Instance.CurrentUserProfileInfo.Extensions.AllLocalExtensions.Where(x => x.Type == MyPhone.Notifications.DnType.Queue);
            // Users with no queue extension get no settings window.
            if (!queueExtensions.Any()) return;
            if (_blfSettingsWindow==null)
            {
                _blfSettingsWindow = new BlfSettingsWindow();
                // Clearing the field on close makes the next click create a fresh window.
                _blfSettingsWindow.Closed += (sender, e) => _blfSettingsWindow = null;
            }
            // The window is shown before its view model is set, so an open window is reused, not
            // recreated; a closed one is not shown again.
            if (!_blfSettingsWindow.IsVisible)
                _blfSettingsWindow.Show();
            // A lamp of neither type, such as null, still shows the window but sets no view model.
            if (lamp is BusyLampField)
            {
                _blfSettingsWindow.SetLampViewModel(lamp as BusyLampField);
            }
            else if(lamp is EmptyBLF)
            {
                _blfSettingsWindow.SetNewLampViewModel(lamp.Position);
            }
        }


        /// <summary>
        /// Reads LeftLamp at click time, so the latest bound lamp is the one used.
        /// </summary>
        private void ShowLeftLampSettings(object sender, RoutedEventArgs e)
        {
            showBlfSettingsWndow(LeftLamp);
        }

        private void ShowRightLampSettings(object sender, RoutedEventArgs e)
        {
            showBlfSettingsWndow(RightLamp);
        }
    }
}
