using System.Windows;
using _soldeLin.ExtendedControls;
using _soldeLin.Helpers;

namespace _soldeLin.AppWindows
{
    /// <summary>
    /// The program's title and version (opened from AdvancedSettingsWindow).
    /// </summary>
    public partial class AboutWindow : MyWindow
    {
        public AboutWindow()
        {
            InitializeComponent();
            txtVersion.Text = VersionHelper.GetClientVersion();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
