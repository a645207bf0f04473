/*
 * Edits one ProfileInfoRow that arrives as the control's DataContext. On Loaded, existing rows are
 * copied into the text boxes, password boxes, check boxes and combo box, while a row flagged
 * IsNewRow skips that step and keeps whatever the controls start with. SaveValuesToDataContext
 * copies the edited values back into the row, and ValidateData only marks required fields and
 * reports a result. Saving does not call ValidateData, so the two are separate calls.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using static _soldeLin.AccountsData;
using _soldeLin.ViewModel;

namespace _soldeLin.Views
{
    public partial class ProfileSettingView : UserControl
    {
       
        // setter is useful only for the add case
        public bool IsNewRow { get; set; }

        public ProfileSettingView()
        {
            InitializeComponent();
        }
 
        /// <summary>
        /// Returns without doing anything when DataContext is not a ProfileInfoRow. Text and
        /// password values are trimmed, and each property is written only when it differs from the
        /// row's current value.
        /// </summary>
        public void SaveValuesToDataContext()
        {
            ProfileInfoRow editedRow = DataContext as ProfileInfoRow;
            if (editedRow == null)
            {
                return;
            }
            if (editedRow.ProfileName != txtAccountName.Text.Trim())
            {
                editedRow.ProfileName = txtAccountName.Text.Trim();
            }
            if (editedRow.DisplayName != txtCallerId.Text.Trim())
            {
                editedRow.DisplayName = txtCallerId.Text.Trim();
            }
            if (editedRow.User != txtExtension.Text.Trim())
            {
                editedRow.User = txtExtension.Text.Trim();
            }
            if (editedRow.AuthUser != txtID.Text.Trim())
            {
                editedRow.AuthUser = txtID.Text.Trim();
            }
            if (editedRow.AuthPasswordDecrypted != txtPassword.Password.Trim())
            {
                editedRow.AuthPasswordDecrypted = txtPassword.Password.Trim();
            }          
            if (editedRow.PBXAddr != txtLocalIP.Text.Trim())
            {
                editedRow.PBXAddr = txtLocalIP.Text.Trim();
            }
            if (editedRow.PBXRemoteAddr != txtExternalIP.Text.Trim())
            {
                editedRow.PBXRemoteAddr = txtExternalIP.Text.Trim();
            }
            // IsChecked is a bool?, so a null state compares as different and is stored as false
            // by GetValueOrDefault.
            if (editedRow.UseTunnel != chkUseTunnel.IsChecked)
            {
                editedRow.UseTunnel = chkUseTunnel.IsChecked.GetValueOrDefault();
            }
            if (editedRow.TunnelPasswordDecrypted != txtTunnelPassword.Password.Trim())
            {
                editedRow.TunnelPasswordDecrypted = txtTunnelPassword.Password.Trim();
            }
            // A blank or non-numeric port fails to parse and leaves tunnelPort at 0, so the saved port
            // becomes 0; "5060 " also parses, but "50a" saves 0.
            int tunnelPort; int.TryParse(txtTunnelPort.Text, out tunnelPort);
            if (editedRow.TunnelPort != tunnelPort)
            {
                editedRow.TunnelPort = tunnelPort;
            }
            if (editedRow.AutoProvisioning != chkProvisioning.IsChecked)
            {
                editedRow.AutoProvisioning = chkProvisioning.IsChecked.GetValueOrDefault();
            }
            // The selected index is stored as is; with no selection it is -1.
            var presenceColumnOrder = this.cmbSortPresenceBy.SelectedIndex;
            if (editedRow.PresenceColumnOrder != presenceColumnOrder)
            {
                editedRow.PresenceColumnOrder = presenceColumnOrder;
            }
        }

        /// <summary>
        /// Mirrors SaveValuesToDataContext in the other direction and returns quietly without a
        /// row. A TunnelPort of 0 is shown as "0".
        /// </summary>
        private void BindControls()
        {
           
            ProfileInfoRow thisRow = DataContext as ProfileInfoRow;
            if (thisRow == null)
            {
                return;
            }

            txtAccountName.Text = thisRow.ProfileName;
            txtCallerId.Text = thisRow.DisplayName;
            txtExtension.Text = thisRow.User;
            txtID.Text = thisRow.AuthUser;
            txtPassword.Password = thisRow.AuthPasswordDecrypted;
            txtLocalIP.Text = thisRow.PBXAddr;
            txtExternalIP.Text = thisRow.PBXRemoteAddr;
            chkUseTunnel.IsChecked = thisRow.UseTunnel;
            // Tunnel fields are editable only while the row has tunnelling switched on.
            grdUseTunnel.IsEnabled = thisRow.UseTunnel;
            txtTunnelPassword.Password = thisRow.TunnelPasswordDecrypted;
            txtTunnelPort.Text = Convert.ToString(thisRow.TunnelPort);
            chkProvisioning.IsChecked = thisRow.AutoProvisioning;
            this.cmbSortPresenceBy.SelectedIndex = thisRow.PresenceColumnOrder;
            
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // A new row has no values to show yet, so binding is skipped.
            if (!IsNewRow)
            {             
                BindControls();
            }
        }

        private void chkUseTunnel_Click(object sender, RoutedEventArgs e)
        {
            // Only an explicit true enables the tunnel fields; null counts as off.
            grdUseTunnel.IsEnabled = chkUseTunnel.IsChecked == true;
        }

        private void chkProvisioning_Click(object sender, RoutedEventArgs e)
        {
        }

        private void rbnLocalIP_Click(object sender, RoutedEventArgs e)
        {
            // Choosing the local address switches tunnelling off in the controls only. The row
            // itself changes when SaveValuesToDataContext runs.
            chkUseTunnel.IsChecked = false;
            grdUseTunnel.IsEnabled = chkUseTunnel.IsChecked == true;
        }

        private void rbnExternalIP_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// All three checks run without an early exit, so every failing field turns red in one
        /// pass. Each passing field is reset to the grey border, which clears red marks left by an
        /// earlier call. With a blank name and both addresses blank, three boxes turn red and the
        /// result is false.
        /// </summary>
        public bool ValidateData()
        {
            bool isValid = true;

            //check ip
            if (string.IsNullOrEmpty(txtLocalIP.Text.Trim()) && string.IsNullOrEmpty(txtExternalIP.Text.Trim()))
            {
                 txtLocalIP.BorderBrush = new SolidColorBrush(Colors.Red);
                 txtExternalIP.BorderBrush = new SolidColorBrush(Colors.Red);
                isValid = false;
            }
            else
            {
                // Restores the normal grey border (ARGB 255, 87, 87, 87) on both address boxes.
                txtLocalIP.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 87, 87, 87));
                txtExternalIP.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 87, 87, 87));
                
            }
            //check name
            if (string.IsNullOrEmpty(txtAccountName.Text.Trim()) )
            {
                txtAccountName.BorderBrush = new SolidColorBrush(Colors.Red);
                isValid = false;

            }
            else
            {
                txtAccountName.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 87, 87, 87));
            }
            //check extension
            if (string.IsNullOrEmpty(txtExtension.Text.Trim()))
            {
                txtExtension.BorderBrush = new SolidColorBrush(Colors.Red);
                isValid = false;

            }
            else
            {
                txtExtension.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 87, 87, 87));
            }

            return isValid;
        }

    }
}
