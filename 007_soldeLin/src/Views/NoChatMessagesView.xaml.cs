using System.Windows;
using System.Windows.Controls;
using _soldeLin.Helpers;

namespace _soldeLin.Views
{
    /// <summary>
    /// Shown in place of the chat list while the user has no conversations.
    /// </summary>
    public partial class NoChatMessagesView : UserControl
    {
        public NoChatMessagesView()
        {
            InitializeComponent();
        }

        private void btnNewChat_Click(object sender, RoutedEventArgs e)
        {
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.ChatParticipantExtensions));
        }
    }
}
