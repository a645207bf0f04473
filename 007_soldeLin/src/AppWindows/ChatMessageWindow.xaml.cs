/*
 * Runs one chat window per remote party, found again by comparing the key
 * ChatMessagesVM.BuildPartyFromNumber makes from extension number and bridge across the
 * application's open windows. Open either activates that window or shows a new, empty one at once,
 * then awaits ChatMessagesVM for the conversation, loads up to HistoryCount earlier messages and
 * marks them read. Received routes pushed messages: group conversations go to
 * GroupChatMessageWindow, and single ones are appended to the matching window or may open one. The
 * messages are a plain List used as the grid's ItemsSource, so changes appear only after a Rebind
 * through RefreshView. Sending is allowed only while the user's chat status is not Offline and the
 * party is not blocked; Biz events subscribed between Loaded and Closed re-check this.
 */
using _soldeLin.Helpers;
using _soldeLin.Interfaces;
using _soldeLin.Model;
using _soldeLin.ViewModel;
using MyPhone.Notifications;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace _soldeLin.AppWindows
{
    public partial class ChatMessageWindow : Window, IChatMessageWindow
    {
        /// <summary>
        /// The grid's ItemsSource after Refresh. Received appends to it in place, while Open
        /// replaces it with the loaded batch, which is why Refresh reassigns ItemsSource.
        /// </summary>
        private List<ChatMessage> _currentChatMessages;
        private string _chatParticipantDisplayName;
        private string _chatParticipantExtensionNumber;
        private string _chatParticipantBridge;
        private UserPresenceInfo _presence;
        /// <summary>
        /// True when the grid's viewport ends at the bottom of its content, as measured in
        /// grdChatMessages_ScrollChanged; it stays false until the first scroll event.
        /// </summary>
        private bool _isScrolledToLastItem = false;

        public ChatMessageWindow()
        {
            InitializeComponent();
            // Gives the message box the Telerik theme that is currently set as the application
            // theme.
            txtMessage.SetValue(Telerik.Windows.Controls.StyleManager.ThemeProperty, Telerik.Windows.Controls.StyleManager.ApplicationTheme);
        }

        /// <summary>
        /// Number of earlier messages requested when a window is first opened.
        /// </summary>
        private const int HistoryCount = 50;

        /// <summary>
        /// Compares party keys rather than the raw fields, so any window whose extension and bridge
        /// build the same key counts as a match; returns null when none is open.
        /// </summary>
        private static ChatMessageWindow Find(string extensionNumber, string bridge)
        {
            var party = ChatMessagesVM.BuildPartyFromNumber(extensionNumber, bridge);
            return Application.Current.Windows.OfType<ChatMessageWindow>().FirstOrDefault(x => ChatMessagesVM.BuildPartyFromNumber(x.ChatParticipantExtensionNumber, x.ChatParticipantBridge) == party);
        }

        /// <summary>
        /// Brings the window of that party forward, or opens it with the party's last messages
        /// (the conversation is then read).
        /// </summary>
        public static async void Open(string extensionNumber, string displayName, string bridge)
        {
            // An existing window is only brought forward; its messages are not reloaded.
            var window = Find(extensionNumber, bridge);
            if (window != null)
            {
                window.Activate();
                return;
            }
            var party = ChatMessagesVM.BuildPartyFromNumber(extensionNumber, bridge);
            // In this initializer the extension setter runs UpdateUI before the bridge is set, and
            // the bridge setter runs it again, so the blocked check ends up with both values. The
            // empty list lets the window show before the history arrives.
            window = new ChatMessageWindow { ChatParticipantExtensionNumber = extensionNumber, ChatParticipantBridge = bridge, ChatParticipantDisplayName = displayName, CurrentChatMessages = new List<ChatMessage>() };
            window.PresenceInfo = AllUserPresenceInfoVM.Instance.Get(party);
            // The first Refresh sets the grid source and title for the empty window; a second one
            // follows once the history is loaded.
            window.Refresh();
            window.Show();
            try
            {
                // When CreateChat yields null, nothing is loaded or marked read, and the window
                // stays open with its empty list.
                var chat = await ChatMessagesVM.Instance.CreateChat(new[] { party });
                if (chat != null)
                {
                    // The batch replaces the list object, so Refresh must run again to point the
                    // grid at it. Failures are only logged, because async void gives the caller no
                    // task to observe.
                    window.CurrentChatMessages = await ChatMessagesVM.Instance.GetMessagesBatch(chat.Id, HistoryCount, null);
                    ChatMessagesVM.Instance.SetRead(chat.Id);
                    window.Refresh();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when loading the chat messages of {0}", party);
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// A pushed message, once ChatMessagesVM holds it, goes to the open window of its
        /// conversation (then read); with none, a message from the party opens that window when
        /// the AutomaticallyOpenChatWindow setting is set, else it stays unread in ChatMessagesVM.
        /// </summary>
        public static void Received(ChatMessage message)
        {
            // A message without a conversation id is looked up under id 0.
            var chat = ChatMessagesVM.Instance.GetChat(message.IdConversation ?? 0);
            if (!chat.IsSingleChat)
            {
                GroupChatMessageWindow.Received(chat, message);
                return;
            }
            // The party is the first participant who is not the current user, which maps the chat
            // onto the window keyed by that participant's extension and bridge.
            var party = chat.Participants.First(x => !ChatMessagesVM.IsMyUserPresence(x));
            var window = Find(party.ExtensionNumber, party.BridgeNumber);
            if (window != null)
            {
                // Appended to the list the grid already holds; RefreshView rebinds and scrolls so
                // it shows, and the chat is marked read because it is on screen.
                window.CurrentChatMessages.Add(message);
                window.RefreshView();
                ChatMessagesVM.Instance.SetRead(chat.Id);
            }
            else if (Biz.Instance.GetActiveProfile().AutomaticallyOpenChatWindow && !ChatMessagesVM.Instance.IsMyMessage(message))
            {
                // Only messages from the other side open a window; the user's own messages open
                // nothing, and neither does anything while the profile setting is off.
                Open(party.ExtensionNumber, party.DisplayName, party.BridgeNumber);
            }
        }

        /// <summary>
        /// RefreshView uses this to decide between touching the grid directly and queuing the work
        /// on the dispatcher.
        /// </summary>
        private bool IsRunningInUIThread()
        {
            return (Thread.CurrentThread == Dispatcher.Thread);
        }

        #region Interface Implementation

        /// <summary>
        /// A new bridge re-runs UpdateUI, since the blocked check depends on the extension and the
        /// bridge together.
        /// </summary>
        public string ChatParticipantBridge
        {
            get
            {
                return _chatParticipantBridge;
            }

            set
            {
                _chatParticipantBridge = value;
                UpdateUI();
            }
        }

        /// <summary>
        /// Used in the title and as the recipient name when sending; txtExtFullName_TargetUpdated
        /// overwrites it with the presence full name.
        /// </summary>
        public string ChatParticipantDisplayName
        {
            get
            {
                return _chatParticipantDisplayName;
            }

            set
            {
                _chatParticipantDisplayName = value;
            }
        }

        public List<ChatMessage> CurrentChatMessages
        {
            get
            {
                return _currentChatMessages;
            }

            set
            {
                _currentChatMessages = value;
            }
        }

        /// <summary>
        /// Setting presence rewires the header bindings at once.
        /// </summary>
        public UserPresenceInfo PresenceInfo
        {
            get
            {
                return _presence;
            }

            set
            {
                _presence = value;
                SetBindingDetails(value);
            }
        }

        /// <summary>
        /// With a presence, the profile status grid takes it as DataContext and its bindings supply
        /// the name and status. Without one, the name is rebound to this window's
        /// ChatParticipantDisplayName, and the status is fixed to the ChatStatusOffline resource
        /// followed by " |".
        /// </summary>
        private void SetBindingDetails(UserPresenceInfo presence)
        {
            try
            {
                if (presence != null)
                {
                    this.profileStatusGrid.DataContext = presence;
                }
                else
                {
                    BindingOperations.ClearBinding(this.txtExtFullName, TextBlock.TextProperty);
                    Binding displayNameBinding = new Binding("ChatParticipantDisplayName") { Source = this };
                    BindingOperations.SetBinding(this.txtExtFullName, TextBlock.TextProperty, displayNameBinding);

                    BindingOperations.ClearBinding(this.txtExtStatusText, TextBlock.TextProperty);
                    this.txtExtStatusText.Text = this.TryFindResource("ChatStatusOffline").ToString() + " |";
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when trying to set binding details in chat settings window");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// A new extension re-evaluates whether sending is allowed.
        /// </summary>
        public string ChatParticipantExtensionNumber
        {
            get
            {
                return _chatParticipantExtensionNumber;
            }

            set
            {
                _chatParticipantExtensionNumber = value;
                UpdateUI();
            }
        }

        /// <summary>
        /// Reads the user's current status; the event handler uses the other overload to pass the
        /// status carried by the event.
        /// </summary>
        private void UpdateUI()
        {
            UpdateUI(DialPadOperationsVM.Instance.CurrentUserProfileInfo.ChatStatus);
        }

        /// <summary>
        /// Disables the whole send area, not just the button. For example, any status other than
        /// Offline, with the party not blocked, gives IsEnabled true.
        /// </summary>
        private void UpdateUI(ChatStatusType status)
        {
            //IsEnabled
            this.grdSendChatMessage.IsEnabled = (status != ChatStatusType.Offline &&
                                                    !DialPadOperationsVM.Instance.IsExtensionBlockedForChat(ChatParticipantExtensionNumber, ChatParticipantBridge));
        }

        private void ScrollToLastItem()
        {
            // Does nothing on a null or empty list; otherwise it scrolls to the list's last
            // element.
            if (CurrentChatMessages != null && CurrentChatMessages.Count() > 0)
                this.grdChatMessages.ScrollIntoView(CurrentChatMessages[CurrentChatMessages.Count - 1]);
        }

        private void RefreshAndScroll()
        {
            // Rebind is needed because a List raises no change events, so appended messages would
            // not appear otherwise.
            this.grdChatMessages.Rebind();
            ScrollToLastItem();
        }

        /// <summary>
        /// Off the dispatcher thread the rebind is queued with BeginInvoke, so the caller returns
        /// before the view has changed.
        /// </summary>
        public void RefreshView()
        {
            if (IsRunningInUIThread())
            {
                RefreshAndScroll();
            }
            else
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    RefreshAndScroll();
                }));
            }
        }

        /// <summary>
        /// The title is built from the party fields. For example, display name "Desk", extension
        /// "201" and no bridge give "Desk (201)"; with a bridge, "@" and the name from
        /// GetRemoteBridgeName follow the extension.
        /// </summary>
        public void Refresh()
        {
            this.grdChatMessages.ItemsSource = CurrentChatMessages;
            RefreshView();
            Title = ChatParticipantDisplayName + " (" + ChatParticipantExtensionNumber + (String.IsNullOrEmpty(ChatParticipantBridge) ? String.Empty : "@" + ChatMessagesVM.Instance.GetRemoteBridgeName(ChatParticipantBridge)) + ")";
        }

        /// <summary>
        /// Sends the typed text to this window's party as the only recipient and waits for the
        /// channel's reply before deciding whether to clear the box.
        /// </summary>
        private void SendMessage()
        {
            try
            {
                RequestSendChatMessage request = new RequestSendChatMessage();
                request.Message = this.txtMessage.Text;
                ChatRecipient recipient = new ChatRecipient();
                recipient.ExtNumber = ChatParticipantExtensionNumber;
                recipient.Name = ChatParticipantDisplayName;
                recipient.BridgeNumber = ChatParticipantBridge;

                request.Recipients.Add(recipient);

                // Without an authenticated channel nothing is sent and the typed text is kept.
                if (App.Channel != null && App.Channel.IsAuthenticated)
                {
                    ResponseAcknowledge response = App.Channel.Request(request) as ResponseAcknowledge;
                    if (response != null)
                    {
                        // Message response contains information whether it has been successfully been sent. 
                        if (!response.Success.Value)
                        {
                            // A rejected message leaves the text in the box, so it can be sent
                            // again.
                            Log.Error("Error : " + response.Message);
                            return;
                        }
                    }
                }
                else
                {
                    return;
                }
                // Reached after a successful send or when the reply is not an acknowledgement.
                this.txtMessage.Text = String.Empty;
            }
            catch(Exception ex)
            {
                // An exception also skips the clearing step, which keeps the typed text.
                Log.Error("Error occurred when sending chat message");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Empties the window in place. The extension setter re-runs UpdateUI, and the list is
        /// cleared rather than replaced, so the grid keeps the same source object while Refresh
        /// rebuilds the title.
        /// </summary>
        public void Clear()
        {
            ChatParticipantDisplayName = String.Empty;
            ChatParticipantExtensionNumber = String.Empty;
            if (_currentChatMessages != null)
            {
                _currentChatMessages.Clear();
            }
            Refresh();
        }

        #endregion

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Subscribed on Loaded and removed on Closed, so only a shown window reacts to status
            // and block-list changes.
            Biz.Instance.ChatStatusChanged += new Biz.ChatStatusChangedEventHandler(Instance_ChatStatusChanged);
            Biz.Instance.ChatBlockedExtensionsChanged += new Biz.ChatBlockedExtensionsChangedEventHandler(Instance_ChatBlockedExtensionsChanged);
            this.txtMessage.Focus();
            this.Background = MainGlobalOperationsVM.Instance.MainBackGroundBrush;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // A new delegate for the same method and instance compares equal to the one added in
            // Window_Loaded, so this removes it; otherwise Biz would keep referencing the closed
            // window and calling its UpdateUI.
            Biz.Instance.ChatStatusChanged -= new Biz.ChatStatusChangedEventHandler(Instance_ChatStatusChanged);
            Biz.Instance.ChatBlockedExtensionsChanged -= new Biz.ChatBlockedExtensionsChangedEventHandler(Instance_ChatBlockedExtensionsChanged);
        }

        private void Instance_ChatBlockedExtensionsChanged(object sender, string ChatBlockedExtensions)
        {
            // The event's string is not used; UpdateUI queries the block list again.
            UpdateUI();
        }

        private void Instance_ChatStatusChanged(object sender, Helpers.ChatStatusEventArgs e)
        {
            UpdateUI(e.ChatStatus);
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Closing raises Closed, which removes the Biz subscriptions.
            if (e.Key == Key.Escape)
                this.Close();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            SendMessage();
        }

        /// <summary>
        /// Joins the Message of each selected row with single spaces, e.g. "hi", "how" and "are
        /// you" give "hi how are you". Items that are not ChatMessage add nothing, and a null
        /// selection gives an empty string.
        /// </summary>
        private string GetTextFromSelectedRows()
        {
            if (this.grdChatMessages.SelectedItems != null)
            {

                string selText = String.Empty;
                int lastIndex = this.grdChatMessages.SelectedItems.Count() - 1;
                for (int i = 0; i <= this.grdChatMessages.SelectedItems.Count() - 1; i++)
                {
                    ChatMessage row = this.grdChatMessages.SelectedItems[i] as ChatMessage;
                    if (row != null)
                    {
                        selText += row.Message;
                        if (i != lastIndex)
                        {
                            selText += " ";
                        }
                    }
                }
                return selText;
            }
            return String.Empty;
        }

        private void grdChatMessages_CopyingCellClipboardContent(object sender, GridViewCellClipboardEventArgs e)
        {
            try
            {
                // Raised for each cell being copied. Only the current cell receives the joined row
                // text and every other cell is cancelled, so that text lands in the copy once;
                // with empty joined text, the current cell keeps its own value.
                if (this.grdChatMessages.CurrentCell != null && this.grdChatMessages.CurrentCellInfo == e.Cell)
                {
                    string clipboardContent = GetTextFromSelectedRows();
                    if (!String.IsNullOrEmpty(clipboardContent))
                    {
                        e.Value = clipboardContent;
                    }
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                Log.Error("COM Error occurred when copying selected grid view row data in chat message window");
                Log.Exception(ex);
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when copying selected grid view row data in chat message window");
                Log.Exception(ex);
            }
        }

        private void grdChatMessages_KeyDown(object sender, KeyEventArgs e)
        {
            // Matches Control held alone, so other modifier combinations do nothing; Ctrl+V
            // selects every row.
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                switch (e.Key)
                {
                    case Key.V:
                        this.grdChatMessages.SelectAll();
                        break;
                }
            }
        }

        private void txtMessage_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter sends at once; the box is cleared only on the paths SendMessage treats as
            // sent.
            if (e.Key == Key.Enter)
                SendMessage();
        }

        /// <summary>
        /// Runs when the name binding pushes a value: with presence, its full name becomes the
        /// display name, and the title is rebuilt the same way Refresh does it.
        /// </summary>
        private void txtExtFullName_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            if (PresenceInfo != null)
            {
                this.ChatParticipantDisplayName = PresenceInfo.FullName;
            }
            Title = ChatParticipantDisplayName + " (" + ChatParticipantExtensionNumber + (String.IsNullOrEmpty(ChatParticipantBridge) ? String.Empty : "@" + ChatMessagesVM.Instance.GetRemoteBridgeName(ChatParticipantBridge)) + ")";
        }

        private void grdChatMessages_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Keeps the newest message in view across resizes only when the user was already at
            // the bottom, so reading older messages is not interrupted.
            if(_isScrolledToLastItem)
                ScrollToLastItem();
        }

        private void grdChatMessages_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
           // Flooring both sides lets fractional offsets still count as the bottom. For example,
           // offset 120.4 plus viewport 300 is 420.4, which floors to 420 and matches an extent of
           // 420.9, also floored to 420.
           _isScrolledToLastItem = Math.Floor(e.VerticalOffset + e.ViewportHeight) == Math.Floor(e.ExtentHeight);
        }

    }
}
