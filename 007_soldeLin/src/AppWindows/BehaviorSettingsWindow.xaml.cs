/*
 * Edits the application-wide behavior settings kept in the shared global settings row from
 * ProfilesInfo.Instance. On load the window copies the row's values into its controls. On OK it
 * writes the controls back, commits the row and saves the configuration file. Close and Cancel
 * roll the same row back instead, so nothing edited here is kept unless OK is pressed.
 */
using _soldeLin.ExtendedControls;
using _soldeLin.ViewModel;
using static _soldeLin.AccountsData;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace _soldeLin.AppWindows
{
    /// <summary>
    /// Interaction logic for BehaviorSettingsWindow.xaml
    /// </summary>
    public partial class BehaviorSettingsWindow : MyWindow
    {
        /// <summary>
        /// Looked up from the ProfilesInfo singleton on each access rather than cached in a field.
        /// </summary>
        private AccountsData.ApplicationGlobalSettingsRow GlobalSettings
        {
            get
            {
                return ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow;
            }
        }

        public const string BlindTransfer = "Blind";

        public const string AttendedTransfer = "Attended";

        public BehaviorSettingsWindow()
        {
            InitializeComponent();
        }

        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Minimized;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // RejectChanges reverts the row to the values of its last AcceptChanges.
            ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow.RejectChanges();
            this.Close();
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new OpenFileDialog();

            var res = dlg.ShowDialog();
            // Only a confirmed choice with a file name replaces the path text; cancelling the
            // dialog keeps the previous path.
            if (res.Value && !string.IsNullOrEmpty(dlg.FileName))
            {
                this.txtPathToExecutable.Text = dlg.FileName;
            }
        }

        private void LoadControls()
        {
            if (GlobalSettings != null)
            {
                this.chkStealFocus.IsChecked = GlobalSettings.StealFocusOnIncomingCall;

                this.chkLaunchApplication.IsChecked = GlobalSettings.LaunchExternalApplication;

                this.txtPathToExecutable.Text = GlobalSettings.LaunchApplicationExecutablePath;

                this.txtParameterValue.Text = GlobalSettings.LaunchApplicationParameters;

                // The setting is stored as the combo box position, so the order of the items in
                // cmbNotifyWhen decides what each stored number means.
                this.cmbNotifyWhen.SelectedIndex = GlobalSettings.LaunchApplicationNotifyWhen;

                // The transfer choice stays editable unless profiles use CTI on a phone model
                // without CTI support. For example, IsProfilesUsingCTI true and
                // IsPhoneModelSupportsCTI false gives false || false, which disables the group.
                transferOptionGroupBox.IsEnabled = !Biz.Instance.IsProfilesUsingCTI || Biz.Instance.IsPhoneModelSupportsCTI;
                this.transferOption.SelectedValue = GlobalSettings.DefaultDragAndDropTransferType;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.titleGrid.Background = MainGlobalOperationsVM.Instance.TitleBarBrush;
            this.Background = MainGlobalOperationsVM.Instance.MainBackGroundBrush;
            this.LoadControls();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            
            GlobalSettings.StealFocusOnIncomingCall = this.chkStealFocus.IsChecked.GetValueOrDefault();

            GlobalSettings.LaunchExternalApplication = this.chkLaunchApplication.IsChecked.GetValueOrDefault();

            GlobalSettings.LaunchApplicationExecutablePath = this.txtPathToExecutable.Text.Trim();

            GlobalSettings.LaunchApplicationParameters = this.txtParameterValue.Text.Trim();

            GlobalSettings.LaunchApplicationNotifyWhen = this.cmbNotifyWhen.SelectedIndex;

            GlobalSettings.DefaultDragAndDropTransferType = this.transferOption.SelectedValue.ToString();

            // AcceptChanges makes the new values the row's current baseline, so a later
            // RejectChanges from Close or Cancel cannot undo them; the file save then persists
            // them.
            GlobalSettings.AcceptChanges();
            ProfilesInfo.Instance.SaveConfigurationFile();
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow.RejectChanges();
            this.Close();
        }



    }
}
