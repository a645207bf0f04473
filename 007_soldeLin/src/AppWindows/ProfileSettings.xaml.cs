using System.Windows;
using _soldeLin.ExtendedControls;

namespace _soldeLin.AppWindows
{
    /// <summary>
    /// Edits one account (its ProfileInfoRow is the DataContext) in ProfileSettingView; OK keeps
    /// the values when they validate and adds a new row to the accounts.
    /// </summary>
    public partial class ProfileSettings : MyWindow
    {
        public ProfileSettings()
        {
            InitializeComponent();
        }

        public bool IsNewRow
        {
            get { return settingsView.IsNewRow; }
            set { settingsView.IsNewRow = value; }
        }

        protected override bool Validate()
        {
            return settingsView.ValidateData();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (!Validate())
                return;
            settingsView.SaveValuesToDataContext();
            var row = DataContext as AccountsData.ProfileInfoRow;
            if (IsNewRow && row != null)
                ProfilesInfo.Instance.Accounts.ProfileInfo.AddProfileInfoRow(row);
            _CloseOk();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            _CloseCancel();
        }
    }
}
