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
            var view = ExtensionViewBuilder.CreateView(extensions, txtSearch.Text ?? string.Empty, PresenceColumnOrder.FirstNameLastName, lstExtensions.SelectedItems);
            lstExtensions.ItemsSource = (IEnumerable)view ?? extensions;
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                txtSearch.Text = string.Empty;
                Rebuild();
            }
        }

        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (IsVisible)
            {
                Rebuild();
            }
        }

        private async void btnStartChat_Click(object sender, RoutedEventArgs e)
        {
            var parties = lstExtensions.SelectedItems.OfType<ILocalExtensionInfo>()
                .Select(x => ChatMessagesVM.BuildPartyFromNumber(x.ExtensionNumber, null)).ToList();
            if (parties.Count == 0 || ChatMessagesVM.Instance == null)
            {
                return;
            }
            try
            {
                if (await ChatMessagesVM.Instance.CreateChat(parties) != null)
                {
                    Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.ChatMessagesHistory));
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when starting a chat");
                Log.Exception(ex);
            }
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.ChatMessagesHistory));
        }
    }
}
