/*
 * Shows the neutral cultures and the current override flag and preferred language. OK writes both
 * back to the global settings row and saves the configuration file, and Cancel closes without
 * saving; App reads the values only at start, so a change takes effect on the next start.
 */
using System.Globalization;
using System.Windows;
using _soldeLin.ExtendedControls;

namespace _soldeLin.AppWindows
{
    /// <summary>
    /// Edits the OverrideDefaultLanguage and PreferredLanguage settings, which App reads at start
    /// (opened from AdvancedSettingsWindow).
    /// </summary>
    public partial class LanguageSupportWindow : MyWindow
    {
        public LanguageSupportWindow()
        {
            InitializeComponent();
            var settings = ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow;
            // Only neutral cultures are listed, so the choice is a language without a region.
            cmbPreferredLanguage.ItemsSource = CultureInfo.GetCultures(CultureTypes.NeutralCultures);
            cmbPreferredLanguage.SelectedValue = settings.PreferredLanguage;
            chkOverrideDefaultLanguage.IsChecked = settings.OverrideDefaultLanguage;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            var settings = ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow;
            settings.OverrideDefaultLanguage = chkOverrideDefaultLanguage.IsChecked.GetValueOrDefault();
            // When nothing is selected or the value is not a string, an empty language is stored.
            settings.PreferredLanguage = cmbPreferredLanguage.SelectedValue as string ?? string.Empty;
            // The row's changes are accepted before the configuration file is written.
            settings.AcceptChanges();
            ProfilesInfo.Instance.SaveConfigurationFile();
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
