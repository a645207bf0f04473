using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using _soldeLin.Interfaces;
using _soldeLin.ViewModel;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.PublicAPI;
using ProtoBuf;
using Log = _soldeLin.Log;

namespace _soldeLin.Views.Conference
{
    /// <summary>
    /// Second step of the schedule wizard: the extensions of the phone system, of which the ticked
    /// ones (ConfScheduleVM.PhoneBookConferenceParticipants) are invited. Loading also takes the
    /// server's schedule template the booking is sent with.
    /// </summary>
    public partial class ConferenceScheduleChooseParticipantsView : UserControl, IDataChanged
    {
        private readonly CollectionViewSource _cs;

        public ConferenceScheduleChooseParticipantsView()
        {
            InitializeComponent();
            _cs = (CollectionViewSource)FindResource("myCollectionViewSource");
            _cs.Source = ConfScheduleVM.Instance.PhoneBookConferenceParticipants;
        }

        public void Clear()
        {
            txtSearch.Text = string.Empty;
            ConfScheduleVM.Instance.PhoneBookConferenceParticipants.Clear();
        }

        /// <summary>
        /// Asks the server for its schedule template and for the extensions in the phone book;
        /// a failed request leaves the lists as they are.
        /// </summary>
        public async void LoadDataFromChannel(IMyPhoneClientChannel channel)
        {
            if (channel == null || !channel.IsAuthenticated)
            {
                return;
            }
            try
            {
                var template = await channel.RequestAsync(new RequestCreateConferenceScheduleTemplate()) as RequestUpsertScheduledConference;
                if (template != null)
                {
                    ConfScheduleVM.Instance.ConfTemplate = template;
                }

                var lookup = await channel.RequestAsync(new RequestLookupContact { ExtIncluded = true, Offset = 0, Input = string.Empty }) as ResponseLookup;
                if (lookup != null && lookup.Entries != null)
                {
                    var participants = ConfScheduleVM.Instance.PhoneBookConferenceParticipants;
                    participants.Clear();
                    foreach (var contact in lookup.Entries.Where(c => c.Id.HasValue && c.ContactType.HasValue && !string.IsNullOrEmpty(c.ExtensionNumber)))
                    {
                        participants.Add(new ConferenceParticipantInfo(contact));
                    }
                    UpdateCollectionSource();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when loading conference schedule participants");
                Log.Exception(ex);
            }
        }

        public void ProcessNotification(IMyPhoneClientChannel channel, IExtensible message)
        {
        }

        public void UpdateCollectionSource()
        {
            _cs.View.Refresh();
        }

        /// <summary>
        /// Keeps ticked entries and those whose name or extension holds the search text (any
        /// case); an empty search keeps all.
        /// </summary>
        private void CollectionViewSource_Filter(object sender, FilterEventArgs e)
        {
            e.Accepted = true;
            var text = txtSearch.Text.Trim();
            var item = e.Item as ConferenceParticipantInfo;
            if (string.IsNullOrEmpty(text) || item == null || item.IsParticipating)
            {
                return;
            }
            e.Accepted = (item.FullNameOrCompany ?? string.Empty).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0 ||
                         (item.ExtensionNumber ?? string.Empty).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateCollectionSource();
        }
    }
}
