using System.Linq;
using System.Windows;
using _soldeLin.AppWindows;
using _soldeLin.ViewModel;

namespace _soldeLin.Helpers
{
    /// <summary>
    /// The video windows of a call: the windows whose DataContext is the call slot's
    /// VideoCallWindowVM.
    /// </summary>
    public static class VideoHelper
    {
        /// <summary>
        /// Opens the slot's video window unless it is open.
        /// </summary>
        public static void Show(VideoCallWindowVM video)
        {
            if (!Application.Current.Windows.OfType<Window>().Any(w => w.DataContext == video))
                new VideoCallWindow(video).Show();
        }

        public static void CloseAll(VideoCallWindowVM video)
        {
            foreach (var window in Application.Current.Windows.OfType<Window>().Where(w => w.DataContext == video).ToList())
                window.Close();
        }

        /// <summary>
        /// Closes them once neither the incoming video nor the preview runs any more.
        /// </summary>
        public static void CloseIfVideoStopped(VideoCallWindowVM video)
        {
            if (!video.Incoming.IsStarted && !video.Preview.IsStarted)
                CloseAll(video);
        }
    }
}
