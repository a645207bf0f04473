using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;

namespace _soldeLin.Views
{
    /// <summary>
    /// The user's conversations (newest message, unread count); selected ones can be deleted,
    /// a new one started.
    /// </summary>
    public partial class ChatMessagesHistoryView : UserControl
    {
        public ChatMessagesHistoryView()
        {
            InitializeComponent();
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                lstChats.ItemsSource = ChatMessagesVM.Instance == null ? null : ChatMessagesVM.Instance.ChatHistory;
            }
        }

        private void btnNewChat_Click(object sender, RoutedEventArgs e)
        {
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.ChatParticipantExtensions));
        }

        private async void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            var ids = lstChats.SelectedItems.OfType<IChatMessageHistory>().Select(x => x.Id).ToList();
            if (ids.Count == 0 || ChatMessagesVM.Instance == null)
            {
                return;
            }
            try
            {
                await ChatMessagesVM.Instance.DeleteChats(ids);
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when deleting chats");
                Log.Exception(ex);
            }
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.DialPad));
        }
    }
}
