/*
 * Offers the local extensions from the current user profile, filtered by the search box through
 * ExtensionViewBuilder. Rebuild runs when the control is shown, after the search is cleared, and
 * on each search change while it is visible. Starting a chat raises Biz's start events, which open
 * the conversation window, and then returns to the conversation history view.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using _soldeLin.Helpers;
using _soldeLin.MyPhoneClient.Extensions;
using _soldeLin.ViewModel;

namespace _soldeLin.Views
{
    /// <summary>
    /// Picks the extensions to chat with (searched by name or number, the best matches first)
    /// and starts the conversation with them on the server.
    /// </summary>
    public partial class ChatParticipantExtensions : UserControl
    {
        public ChatParticipantExtensions()
        {
            InitializeComponent();
        }

        private IList Extensions
        {
            get
            {
                var profile = DialPadOperationsVM.Instance.CurrentUserProfileInfo;
                // Null while the profile or its extensions are not loaded yet. Rebuild then
                // empties the list.
                return profile == null || profile.Extensions == null ? null : profile.Extensions.AllLocalExtensions;
            }
        }

        private void Rebuild()
        {
            var extensions = Extensions;
            if (extensions == null)
            {
                lstExtensions.ItemsSource = null;
                return;
            }
            // The builder gets the search text, the name column order and the current selection.
            var view = ExtensionViewBuilder.CreateView(extensions, txtSearch.Text ?? string.Empty, PresenceColumnOrder.FirstNameLastName, lstExtensions.SelectedItems);
            // When the builder returns no view, the whole unfiltered list is shown.
            lstExtensions.ItemsSource = (IEnumerable)view ?? extensions;
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                // Clearing the box can itself fire TextChanged and so a rebuild. The explicit call
                // covers a box that was already empty.
                txtSearch.Text = string.Empty;
                Rebuild();
            }
        }

        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Text changes while hidden, including the clear made on showing, are not rebuilt
            // here.
            if (IsVisible)
            {
                Rebuild();
            }
        }

        /// <summary>
        /// Opens the conversation's window as the menus do (the window creates the conversation):
        /// one party through Biz.StartChat, several through Biz.StartGroupChat.
        /// </summary>
        private void btnStartChat_Click(object sender, RoutedEventArgs e)
        {
            var parties = lstExtensions.SelectedItems.OfType<ILocalExtensionInfo>().ToList();
            // Nothing happens without a selection or before the chat view model exists.
            if (parties.Count == 0 || ChatMessagesVM.Instance == null)
            {
                return;
            }
            if (parties.Count == 1)
            {
                // A local extension has no bridge, so the bridge number is passed as null.
                Biz.Instance.OnStartChat(new ChatParticipantEventArgs(parties[0].ExtensionNumber, parties[0].DisplayName, null));
            }
            else
            {
                // A group keys each party by the string BuildPartyFromNumber makes from its
                // extension number with no bridge, and maps it to its display name.
                Biz.Instance.OnStartGroupChat(new GroupChatParticipantEventArgs(parties.ToDictionary(x => ChatMessagesVM.BuildPartyFromNumber(x.ExtensionNumber, null), x => x.DisplayName)));
            }
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.ChatMessagesHistory));
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.ChatMessagesHistory));
        }
    }
}
