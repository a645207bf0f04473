/*
 * Shows the phone numbers stored for one conference participant and refreshes each time the view
 * becomes visible. SetDataContext stores the participant. On becoming visible, the view builds the
 * heading and hides the option for every empty number. Going back clears IsParticipating when none
 * of the participant's numbers is selected, then asks Biz to show the participant view.
 */
using _soldeLin.Helpers;
using _soldeLin.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace _soldeLin.Views.Conference
{
    public partial class ConferenceChooseNumbersView : UserControl
    {
        public ConferenceChooseNumbersView()
        {
            InitializeComponent();
            // A local null value stops the parent's DataContext from being inherited, so
            // SetOperationsState does nothing until SetDataContext supplies a
            // ConferenceParticipantInfo.
            DataContext = null;
        }

        private void SetOperationsState()
        {
            ConferenceParticipantInfo confInfo = DataContext as ConferenceParticipantInfo;
            if (confInfo == null)
                return;

            //update heading
            string name = string.Empty;
            // Without a first or last name, the company is used, then the email. For example, with
            // no names, no company and an email, the heading shows the email followed by an empty
            // last name.
            if (string.IsNullOrEmpty(confInfo.FirstName) && string.IsNullOrEmpty(confInfo.LastName))
            {
                if (!string.IsNullOrEmpty(confInfo.Company))
                    name = confInfo.Company;
                if (string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(confInfo.Email))
                    name = confInfo.Email;
            }
            else
                name = confInfo.FirstName ?? string.Empty;
            // The resource string is a format with the name as {0} and the last name as {1}; the
            // tooltip repeats the text so a clipped heading can still be read.
            txtHeading.Text = string.Format(TryFindResource("MultipleConferencePhoneBookNumbers").ToString(), name.Trim(), (confInfo.LastName ?? string.Empty).Trim());
            txtHeading.ToolTip = txtHeading.Text;

            // Each option is visible only when its number is non-empty; useMobile depends on the
            // Number field.
            useExtension.Visibility = string.IsNullOrEmpty(confInfo.ExtensionNumber) ? Visibility.Collapsed : Visibility.Visible;
            useMobile.Visibility = string.IsNullOrEmpty(confInfo.Number) ? Visibility.Collapsed : Visibility.Visible;
            useMobile2.Visibility = string.IsNullOrEmpty(confInfo.Mobile2) ? Visibility.Collapsed : Visibility.Visible;
            useHome.Visibility = string.IsNullOrEmpty(confInfo.Home) ? Visibility.Collapsed : Visibility.Visible;
            useHome2.Visibility = string.IsNullOrEmpty(confInfo.Home2) ? Visibility.Collapsed : Visibility.Visible;
            useBusiness.Visibility = string.IsNullOrEmpty(confInfo.Business) ? Visibility.Collapsed : Visibility.Visible;
            useBusiness2.Visibility = string.IsNullOrEmpty(confInfo.Business2) ? Visibility.Collapsed : Visibility.Visible;
        }

        public void SetDataContext(ConferenceParticipantInfo confInfo)
        {
            DataContext = confInfo;
        }

        #region events
        /// <summary>
        /// Refreshes only when the view becomes visible, so data set while it is already shown
        /// appears on the next show.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
                SetOperationsState();
        }

        private void btnGoBack_Click(object sender, RoutedEventArgs e)
        {
            // The participant stays in the conference if at least one of its numbers is selected.
            ConferenceParticipantInfo confInfo = DataContext as ConferenceParticipantInfo;
            //only unselect if no numbers selected
            if (confInfo != null && !ConferenceParticipantVM.Instance.HasAnyNumberSelected(confInfo))
                confInfo.IsParticipating = false;
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.ConferenceParticipant));
        }
        #endregion
    }
}
