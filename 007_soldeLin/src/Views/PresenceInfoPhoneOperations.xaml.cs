using System.Windows;
using System.Windows.Controls;

namespace _soldeLin.Views
{
    /// <summary>
    /// What can be done with one presence entry (its DataContext): call it, or go back to the
    /// presence list.
    /// </summary>
    public partial class PresenceInfoPhoneOperations : UserControl
    {
        public PresenceInfoPhoneOperations()
        {
            InitializeComponent();
        }

        private void btnGoBack_Click(object sender, RoutedEventArgs e)
        {
            Biz.Instance.OnControlInViewChanged(new Helpers.ControlInViewEventArgs(ControlInView.PresenceInfo));
        }
    }
}
