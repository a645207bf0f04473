using System.ComponentModel;
using System.Windows;
using _soldeLin.ViewModel;

namespace _soldeLin.AppWindows
{
    /// <summary>
    /// The video of a call slot (DataContext: the slot's VideoCallWindowVM): the incoming and
    /// preview pictures, the stream's counters and the call's video commands. Its bounds are kept
    /// in the global settings.
    /// </summary>
    public partial class VideoCallWindow : Window
    {
        private readonly IWindowSettingsSerializer _settings = new VideoCallWindowSettingsSerializer();

        public VideoCallWindow(VideoCallWindowVM video)
        {
            InitializeComponent();
            DataContext = video;
            _settings.Restore(this);
        }

        /// <summary>
        /// Kept with the window's bounds; nothing in the program turns it on yet.
        /// </summary>
        public bool IsFullscreen { get; set; }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            _settings.Restore(this);
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            _settings.Save(this);
        }
    }
}
