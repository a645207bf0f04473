/*
 * Shows one group chat conversation per window, and a window is found again by its ConversationId
 * among the application's open windows. Open asks ChatMessagesVM to create the chat. OpenChat then
 * brings an existing window forward, or shows a new one, fills it with the latest messages and
 * marks the conversation read. Received appends a pushed message to the matching window and
 * flashes it, or opens a window when the profile setting allows. The Participants property moves
 * its collection and item handlers from the old collection to the new one, and Closed clears that
 * property and removes the global presence subscriptions made in the constructor.
 */
using _soldeLin.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Collections.Specialized;
using System.ComponentModel;
using _soldeLin.ViewModel;
using _soldeLin.ViewModel.Chat;
using System.Runtime.InteropServices;
using System.Windows.Input;
using System.Windows.Interop;
using MyPhone.Notifications;

namespace _soldeLin.AppWindows
{
    /// <summary>
    /// Interaction logic for GroupChatMessageWindow.xaml
    /// </summary>
    public partial class GroupChatMessageWindow : Window, IGroupChatMessageWindow
    {
        /// <summary>
        /// Win32 call used by Flash to flash the window's title bar and taskbar button.
        /// </summary>
        [DllImport("user32.dll")]
        static extern int FlashWindow(IntPtr hWnd, bool Revert);
        public static readonly DependencyProperty ParticipantsProperty = DependencyProperty.Register("Participants", typeof(ChatParticipants), typeof(GroupChatMessageWindow),
            new FrameworkPropertyMetadata(null, ParticipantsPropertyChanged));

        public ChatParticipants Participants
        {
            get { return (ChatParticipants)GetValue(ParticipantsProperty); }
            set { SetValue(ParticipantsProperty, value); }
        }
        /// <summary>
        /// Detaches both handlers from the old collection before attaching them to the new one, so
        /// a replaced or cleared collection no longer calls into this window; the Closed handler
        /// relies on this when it clears the value.
        /// </summary>
        private static void ParticipantsPropertyChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            GroupChatMessageWindow window = (GroupChatMessageWindow)element;
            if (window != null)
            {
                ChatParticipants oldChatParticipants = e.OldValue as ChatParticipants;
                if (oldChatParticipants != null)
                {
                    oldChatParticipants.CollectionChanged -= window.Participants_CollectionChanged;
                    oldChatParticipants.ItemPropertyChanged -= window.Participants_ItemPropertyChanged;
                }
                ChatParticipants newChatParticipants = e.NewValue as ChatParticipants;
                if (newChatParticipants != null)
                {
                    newChatParticipants.CollectionChanged += window.Participants_CollectionChanged;
                    newChatParticipants.ItemPropertyChanged += window.Participants_ItemPropertyChanged;
                }
            }
        }
        /// <summary>
        /// Re-reads the Title binding each time participants are added or removed; if Title has no
        /// binding, nothing happens.
        /// </summary>
        private void Participants_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            System.Windows.Data.BindingExpression be = this.GetBindingExpression(Window.TitleProperty);
            if (be != null)
                be.UpdateTarget();
        }

        /// <summary>
        /// Closes the window only when all three hold: the changed property is ChatStatus,
        /// ChatMessagesVM judges the participants to be a single SIP chat, and the sender, cast to
        /// UserPresenceInfo, is now Offline.
        /// </summary>
        private void Participants_ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ChatStatus" && ChatMessagesVM.IsSingleSipChat(Participants) && ((UserPresenceInfo)sender).ChatStatus == MyPhone.Notifications.ChatStatusType.Offline)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Number of most recent messages OpenChat fetches when it opens a new window.
        /// </summary>
        private const int HistoryCount = 50;

        /// <summary>
        /// The conversation shown and its messages, oldest first.
        /// </summary>
        public int ConversationId { get; private set; }

        public ObservableCollection<ChatMessage> Messages { get; } = new ObservableCollection<ChatMessage>();

        /// <summary>
        /// Returns null when no window shows the conversation and the first match otherwise;
        /// OpenChat and Received both go through it, which keeps one window per conversation.
        /// </summary>
        private static GroupChatMessageWindow Find(int conversationId)
        {
            return Application.Current.Windows.OfType<GroupChatMessageWindow>().FirstOrDefault(x => x.ConversationId == conversationId);
        }

        /// <summary>
        /// Brings the window of the conversation with these parties (keys) forward, or opens it.
        /// </summary>
        public static async void Open(IEnumerable<string> parties)
        {
            // The method is async void, so no caller can observe a failure; errors from CreateChat
            // are logged here, and a null chat opens nothing.
            try
            {
                var chat = await ChatMessagesVM.Instance.CreateChat(parties);
                if (chat != null)
                    OpenChat(chat);
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when starting a group chat");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// A pushed message of a group conversation: shown in its open window (then read); with
        /// none, a message from another opens it when the AutomaticallyOpenChatWindow setting is
        /// set, else it stays unread in ChatMessagesVM.
        /// </summary>
        public static void Received(IChatMessageHistory chat, ChatMessage message)
        {
            var window = Find(chat.Id);
            if (window != null)
            {
                window.Messages.Add(message);
                // Flash does nothing while this window holds keyboard focus.
                window.Flash();
                // The message is on screen, so the conversation is marked read at once.
                ChatMessagesVM.Instance.SetRead(chat.Id);
            }
            else if (Biz.Instance.GetActiveProfile().AutomaticallyOpenChatWindow && !ChatMessagesVM.Instance.IsMyMessage(message))
            {
                OpenChat(chat);
            }
        }

        /// <summary>
        /// Brings the conversation's window forward, or opens it with its last messages (the
        /// conversation is then read).
        /// </summary>
        private static async void OpenChat(IChatMessageHistory chat)
        {
            var window = Find(chat.Id);
            if (window != null)
            {
                window.Activate();
                return;
            }
            // The window is shown before its history arrives, so it first appears empty.
            window = new GroupChatMessageWindow { ConversationId = chat.Id, Participants = chat.Participants };
            window.Show();
            try
            {
                var messages = await ChatMessagesVM.Instance.GetMessagesBatch(chat.Id, HistoryCount, null);
                // Drops anything Received appended during the await before the batch is copied in.
                window.Messages.Clear();
                messages.ForEach(window.Messages.Add);
                // Skipped when loading fails: the error is logged and the conversation is not
                // marked read.
                ChatMessagesVM.Instance.SetRead(chat.Id);
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when loading the messages of chat {0}", chat.Id);
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// The text box is emptied only after SendMessage completes, so a failed send leaves the
        /// text in place for another try.
        /// </summary>
        private async void Send()
        {
            try
            {
                await ChatMessagesVM.Instance.SendMessage(ConversationId, txtMessage.Text);
                txtMessage.Text = String.Empty;
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when sending chat message");
                Log.Exception(ex);
            }
        }

        private void btnSend_Click(object sender, RoutedEventArgs e)
        {
            Send();
        }

        private void txtMessage_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter sends; other keys reach the text box unchanged.
            if (e.Key == Key.Enter)
                Send();
        }

        public GroupChatMessageWindow()
        {
            InitializeComponent();
            // Bindings under LayoutRoot resolve against the window itself, for example Messages
            // and Participants.
            LayoutRoot.DataContext = this;
            // These subscriptions on the shared instance hold a reference to this window until
            // windowGroupChat_Closed removes them. Participants may still be null when they fire,
            // so both handlers check for it.
            AllUserPresenceInfoVM.Instance.UserPresenceAdded += Instance_UserPresenceAdded;
            AllUserPresenceInfoVM.Instance.UserPresenceRemoved += Instance_UserPresenceRemoved;            
        }

        /// <summary>
        /// Forwards presence entries added anywhere to Participants.Added; ignored while no
        /// participants are set.
        /// </summary>
        void Instance_UserPresenceAdded(object sender, UserPresenceInfo user)
        {
            if (Participants != null)
                Participants.Added(user);
        }

        /// <summary>
        /// Forwards removed presence entries to Participants.Removed; ignored while no participants
        /// are set.
        /// </summary>
        void Instance_UserPresenceRemoved(object sender, UserPresenceInfo user)
        {
            if (Participants != null)
                Participants.Removed(user);
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        public void Clear()
        {            
        }

        /// <summary>
        /// Flashes only when keyboard focus is outside this window. The native handle comes from
        /// WindowInteropHelper and exists once the window has been shown.
        /// </summary>
        public void Flash()
        {
            if (!IsKeyboardFocusWithin)
            {
                var wib = new WindowInteropHelper(this);
                FlashWindow(wib.Handle, true);
            }
        }

        /// <summary>
        /// Clearing Participants runs ParticipantsPropertyChanged with a null new value, which
        /// detaches the collection handlers. Together with the two unsubscriptions, this removes
        /// every handler the window added.
        /// </summary>
        private void windowGroupChat_Closed(object sender, EventArgs e)
        {
            AllUserPresenceInfoVM.Instance.UserPresenceAdded -= Instance_UserPresenceAdded;
            AllUserPresenceInfoVM.Instance.UserPresenceRemoved -= Instance_UserPresenceRemoved;            
            this.ClearValue(GroupChatMessageWindow.ParticipantsProperty);
        }
    }
}
