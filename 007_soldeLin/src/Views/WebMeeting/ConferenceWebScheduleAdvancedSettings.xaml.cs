/*
 * Code-behind for the advanced schedule settings view, which binds its layout root to the shared
 * web meeting instance.
 */
using System.Windows.Controls;
using _soldeLin.Helpers;

using _soldeLin.ViewModel.WebMeeting;

namespace _soldeLin.Views.WebMeeting
{
    public partial class ConferenceWebScheduleAdvancedSettings : UserControl
    {
        public ConferenceWebScheduleAdvancedSettings()
        {
            InitializeComponent();
            LayoutRoot.DataContext = CurrentWebMeeting.Instance;
        }
    }
}
