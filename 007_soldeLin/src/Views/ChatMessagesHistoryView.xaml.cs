/*
 * Binds the conversation list each time the control becomes visible, and opens a conversation on a
 * double click or on Enter. OpenChat raises Biz's start events with every party except the user.
 * Delete gathers the selected conversations' ids and awaits the chat view model's DeleteChats.
 * Because the handler is async void, it logs any exception instead of letting it escape. The
 * remaining buttons only switch the main window's view through Biz.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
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
                // Rebinding on every show picks up the ChatHistory of whatever ChatMessagesVM
                // instance exists at that moment. When there is none, the list stays empty.
                lstChats.ItemsSource = ChatMessagesVM.Instance == null ? null : ChatMessagesVM.Instance.ChatHistory;
            }
        }

        /// <summary>
        /// Opens a conversation's window as the menus do: one other party through Biz.StartChat,
        /// several through Biz.StartGroupChat.
        /// </summary>
        private static void OpenChat(IChatMessageHistory chat)
        {
            // The user's own presence is removed, so a two-person conversation leaves one other
            // party. A conversation holding only the user leaves none, and nothing opens.
            var others = chat.Participants.Where(x => !ChatMessagesVM.IsMyUserPresence(x)).ToList();
            if (others.Count == 1)
            {
                // A one-to-one chat is addressed by extension number, display name and bridge
                // number.
                Biz.Instance.OnStartChat(new ChatParticipantEventArgs(others[0].ExtensionNumber, others[0].DisplayName, others[0].BridgeNumber));
            }
            else if (others.Count > 1)
            {
                // Each remaining party needs a distinct UniqueExtensionPath, because ToDictionary
                // rejects duplicate keys.
                Biz.Instance.OnStartGroupChat(new GroupChatParticipantEventArgs(others.ToDictionary(x => x.UniqueExtensionPath, x => x.DisplayName)));
            }
        }

        private void lstChats_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Finds the ListBoxItem around the element that was clicked. A double click on empty
            // space gives null, so nothing opens.
            var item = ItemsControl.ContainerFromElement(lstChats, e.OriginalSource as DependencyObject) as ListBoxItem;
            var chat = item?.DataContext as IChatMessageHistory;
            if (chat != null)
            {
                OpenChat(chat);
            }
        }

        private void lstChats_KeyDown(object sender, KeyEventArgs e)
        {
            var chat = lstChats.SelectedItem as IChatMessageHistory;
            if (e.Key == Key.Enter && chat != null)
            {
                OpenChat(chat);
                // Marking the key handled keeps Enter from travelling on once a conversation has
                // been opened.
                e.Handled = true;
            }
        }

        private void btnNewChat_Click(object sender, RoutedEventArgs e)
        {
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.ChatParticipantExtensions));
        }

        private async void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected, or with no chat view model yet, there is nothing to delete
            // and no request is made.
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
