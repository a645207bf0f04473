/*
 * Hub window for advanced settings. Its buttons open the behavior, about and language windows
 * without blocking, and one button starts an external configuration program. Loading applies the
 * shared title-bar and background brushes. Both the close and go-back buttons simply close the
 * window and save nothing.
 */
using _soldeLin.ExtendedControls;
using _soldeLin.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using System.Diagnostics;

namespace _soldeLin.AppWindows
{
    /// <summary>
    /// Interaction logic for AdvancedSettingsWindow.xaml
    /// </summary>
    public partial class AdvancedSettingsWindow : MyWindow
    {
        public AdvancedSettingsWindow()
        {
            InitializeComponent();

        }

        #region TOP BAR EVENTS
        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.titleGrid.Background = MainGlobalOperationsVM.Instance.TitleBarBrush;
            this.Background = MainGlobalOperationsVM.Instance.MainBackGroundBrush;
        }

        private void btnGoBack_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnBehavior_Click(object sender, RoutedEventArgs e)
        {
            new BehaviorSettingsWindow().Show();
        }

        private void btnAbout_Click(object sender, RoutedEventArgs e)
        {
            new AboutWindow().Show();
        }

        private void btnIntegration_Click(object sender, RoutedEventArgs e)
        {
            // A failed start is logged instead of passed on, so the window stays open and usable.
            try
            {
                // Only a bare file name is given, so the executable has to be found by the normal
                // process-start lookup.
                Process.Start(new ProcessStartInfo("DotNetScriptConfig.exe"));
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
        }

        private void btnLanguage_Click(object sender, RoutedEventArgs e)
        {
            new LanguageSupportWindow().Show();
        }
    }
}
