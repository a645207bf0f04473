/*
 * Shows the account profiles held in the shared ProfilesInfo data set and edits them in place. Add
 * and edit open ProfileSettings windows bound to a profile row, and delete asks for confirmation
 * first. At most one profile may be active: picking a checkbox cell turns the other profiles off,
 * and OK checks the count again. OK closes the window, raises the accounts-changed event on Biz
 * and resets the dial pad. Close rolls back every pending change in the data set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using _soldeLin.ExtendedControls;
using _soldeLin.ViewModel;
using Telerik.Windows.Controls;
using System.Data;

namespace _soldeLin.AppWindows
{
    /// <summary>
    /// Interaction logic for Accounts.xaml
    /// </summary>
    public partial class Accounts : MyWindow
    {	
		public Accounts()
        {
            InitializeComponent();
            // TryFindResource returns null for a missing key, so the MainTitle resource must exist
            // or ToString throws.
            txtTitle.Content = this.TryFindResource("MainTitle").ToString();
            // The grid binds to the first table of the shared data set, so edits made here change
            // that shared data directly.
            DataContext = ProfilesInfo.Instance.Accounts.Tables[0].DefaultView;
        }

        /// <summary>
        /// Returns false and shows a warning when more than one live profile is active. Zero or one
        /// active profile passes.
        /// </summary>
        private bool ValidateAccountSettings()
        {
            
            int numActiveProfiles = 0;
            for (int i = 0; i < ProfilesInfo.Instance.Accounts.ProfileInfo.Rows.Count; i++)
            {
                AccountsData.ProfileInfoRow profile = (AccountsData.ProfileInfoRow)ProfilesInfo.Instance.Accounts.ProfileInfo.Rows[i];
                // Deleted rows are skipped because reading a column of a deleted DataRow throws.
                if (profile.RowState != DataRowState.Deleted && profile.IsActive)
                {
                    numActiveProfiles++;
                }
            }
            // For example, profiles A and B both active give a count of 2, so validation fails and
            // the window stays open.
            if (numActiveProfiles > 1)
            {
                MessageWindow warning = new MessageWindow(this.TryFindResource("BRIVOLIAAccountValidation").ToString(), this.TryFindResource("BRIVOLIAAccountValidationMessage").ToString(), this, false);
                warning.Show();
                return false;
            }
            return true;
        }

        #region TOP BAR EVENTS
        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // RejectChanges undoes every uncommitted edit, add and delete in the data set,
            // including those made through ProfileSettings windows.
            if (ProfilesInfo.Instance.Accounts.HasChanges())
                ProfilesInfo.Instance.Accounts.RejectChanges();
            this.Close();
        }
        #endregion

        #region OTHER EVENTS
        /// <summary>
        /// Runs when the current cell moves, not when a box is toggled. Entering the checkbox cell
        /// of an inactive row makes that row the only active one. If A is active and the user
        /// enters B's checkbox, A becomes false and B becomes true. Entering the cell of a row that
        /// is already active changes nothing.
        /// </summary>
        private void dgAccounts_CurrentCellChanged(object sender, GridViewCurrentCellChangedEventArgs e)
        {
            if (e.NewCell != null && e.NewCell.Column is GridViewCheckBoxColumn)
            {
                DataRowView drv = e.NewCell.DataContext as DataRowView;
                AccountsData.ProfileInfoRow dr = drv.Row as AccountsData.ProfileInfoRow;
                if (!dr.IsActive)
                {
                    for (int i = 0; i < ProfilesInfo.Instance.Accounts.ProfileInfo.Rows.Count; i++)
                    {
                        AccountsData.ProfileInfoRow profile = (AccountsData.ProfileInfoRow)ProfilesInfo.Instance.Accounts.ProfileInfo.Rows[i];
                        if (profile.RowState != DataRowState.Deleted && profile.ID != dr.ID)
                            profile.IsActive = false;
                    }
                    dr.IsActive = true;
                }
            }
        }

        /// <summary>
        /// Does nothing without a selection. Otherwise it opens a non-modal ProfileSettings window
        /// bound to the selected row itself.
        /// </summary>
        private void EditProfile()
        {
            if (dgAccounts.SelectedItem != null)
            {
                ProfileSettings userSettings = new ProfileSettings();
                userSettings.IsNewRow = false;
                DataRowView drv = dgAccounts.SelectedItem as DataRowView;
                userSettings.DataContext = drv.Row;
                userSettings.Show();
            }
        }

        private void dgAccounts_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            EditProfile();
        }

        #endregion

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.titleGrid.Background = MainGlobalOperationsVM.Instance.TitleBarBrush;
            this.Background = MainGlobalOperationsVM.Instance.MainBackGroundBrush;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Validation runs first, so an invalid setup keeps the window open and nothing is
            // raised.
            if (!ValidateAccountSettings())
                return;
            Close();
            Biz.Instance.OnAccountsConfigurationChanged();
            // The dial pad is reset only when the main window returns a DialPadView for that
            // control; the as-cast gives null otherwise.
            var dialPad = ((MainWindow)App.Current.MainWindow).GetControl( ControlInView.DialPad) as Views.DialPadView;
            if (dialPad != null)
                dialPad.ResetState();
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            ProfileSettings userSettings = new ProfileSettings();
            // IsNewRow tells the settings window that its DataContext is a freshly created row
            // rather than an existing one.
            userSettings.IsNewRow = true;
            var newProfile = ProfilesInfo.NewProfileRow();
            userSettings.DataContext = newProfile;
            userSettings.Show();
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (dgAccounts.SelectedItem != null)
            {
                MessageWindow warning = new MessageWindow(this.TryFindResource("DeleteAccount").ToString(), this.TryFindResource("DeleteAccountMessage").ToString(), this, true);
                // The selected item is read when the callback runs, not when the button is
                // clicked. Delete marks the row as Deleted, which is why the loops above skip such
                // rows.
                warning.ShowFakeDialog(new Action(()=>{
                    DataRowView drv = dgAccounts.SelectedItem as DataRowView;
                    AccountsData.ProfileInfoRow dr = drv.Row as AccountsData.ProfileInfoRow;
                    dr.Delete();
                    Biz.Instance.OnAccountsConfigurationChanged();
                }), null);
            }
        }
    }
}
