/*
 * Keeps an observable list of conferences for the UI, built from three sources: the private
 * conference carried in extension info messages, public conference notifications, and a web
 * meeting list requested from the channel. LoadDataFromChannel seeds the list, ProcessNotification
 * sends each later protobuf message to the private or public path by its type, and
 * UpdateWebMeetings refreshes web meetings by comparing the fetched list with the current one by
 * Id. One ConferenceInfo instance stands for the private conference; it sits at index 0 while it
 * has participants and leaves the list when it has none. Participant lists are merged by id,
 * missing names are resolved through the phone book and then presence data, and row visibility is
 * recomputed after each merge.
 */
using _soldeLin.Model;
namespace _soldeLin.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;

    using _soldeLin.Collections;
    using _soldeLin.Helpers;
    using _soldeLin.Helpers.Concurrent;
    using _soldeLin.MyPhoneClient.Presence;
    using _soldeLin.Services;
    using _soldeLin.Views;
    using _soldeLin.Views.Conference;

    using MyPhone.Notifications;
    using DateTime = System.DateTime;

    using MyPhoneClientChannelNet.Interfaces;
    using MyPhoneClientChannelNet.PublicAPI;

    using ProtoBuf;

    /// <summary>
    /// Represents List of all now active conferences and their participants.
    /// </summary>
    public class ConferenceListVM : ViewModelBase, IConferenceListVM
    {
        #region Static Fields

        /// <summary>
        /// Web meetings whose name equals this, ignoring case, are skipped when the web meeting
        /// list is rebuilt.
        /// </summary>
        private const string QuickMeetingName = "quick meeting";

        private const string PrivateRoomPrefix = "Private room";

        #endregion

        #region Fields

        /// <summary>
        /// Backing store for Conferences; it holds the private conference while it has
        /// participants, public conferences matched by Id, and web meetings flagged IsWebMeeting.
        /// </summary>
        private ObservableCollection<ConferenceInfo> _conferences = new ValueObservableCollection<ConferenceInfo>();

        // One Not new Private conference is distinguished by sets of Participants and IsActive == true.
        private readonly ConferenceInfo _privateConference = new ConferenceInfo
            {
                IsActive = true, IsPrivate = true, DetailedConferenceInfo = new DetailedConferenceInfoVM()
            };

        /// <summary>
        /// Read and written only through StartNowConferencePin; CheckStartNowConference takes its
        /// pin from the user profile, not from this field.
        /// </summary>
        private string _startNowConferencePin;

        #endregion

        #region Constructors and Destructors

        public ConferenceListVM(IResourceLoader stringSource)
        {
            // The private conference object already exists from the field initializer, so only its
            // title is set here, from the resource key.
            _privateConference.Name = stringSource.GetString("ConfPrivateConferenceTitle");
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets HasPrivateConferenceParticipants.
        /// </summary>
        public bool HasPrivateConferenceParticipants
        {
            get
            {
                // Becomes true once a private conference message leaves at least one participant;
                // ProcessPrivateConference uses the same count to decide whether the entry is in
                // the list.
                return _privateConference.Participants.Count > 0;
            }
        }

        public bool HasAnyAudioConference
        {
            get
            {
                // Counts every entry, including the private conference and web meetings, whatever
                // their IsActive value.
                return Conferences.Any();
            }
        }

        public bool HasMoreThanOneActiveConference
        {
            get
            {
                // Only entries with IsActive count; the private conference is created active, so
                // it counts while listed, and MapWebMeeting never sets IsActive.
                return _conferences.Count(c => c.IsActive) > 1;
            }
        }

        public bool HasMoreThanTwoParticipantsInAnyActiveConference
        {
            get
            {
                // Counts all participant rows, hidden ones included, since IsVisible is not
                // checked.
                return _conferences.Any(c => c.IsActive && c.Participants.Count > 2);
            }
        }

        #endregion

        #region Display Functions

        /// <summary>
        /// Get display name from phone book for number
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static async Task<string> GetDisplayNameByNumber(string number)
        {
            // The phone book is tried first; presence data is the fallback only when the phone
            // book gives an empty or whitespace name.
            string displayName = await GetPhoneBookContactFullName(number);
            if (string.IsNullOrWhiteSpace(displayName))
            {
                // Only presence entries with a bridge number are searched, and a match needs
                // prefix plus extension to equal the number; with a prefix of 9 and extension 201,
                // the number 9201 matches.
                var presenceInfo =
                    AllUserPresenceInfoVM.Instance.EverybodyUnique.Where(presence => presence.BridgeNumber != null)
                        .FirstOrDefault(x => x.GetPrefix() + x.ExtensionNumber == number);

                if (presenceInfo != null)
                {
                    displayName = presenceInfo.DisplayName;
                }
            }


            // it seems this line is very important !!!
            // it updates a phone screen when there is no name about that contact
            return !string.IsNullOrEmpty(displayName) ? displayName : number;
        }


        /// <summary>
        /// Copies participant state except Action, Name and Status.
        /// </summary>
        /// <param name="updated">The updated.</param>
        /// <param name="participant">The participant.</param>
        private static async void CopyParticipantState(
            PrivateConferenceParticipant updated, ConferenceParticipant participant)
        {
            // Only fields the message actually carries are copied, so a partial update leaves the
            // other fields as they were.
            if (participant.Id.HasValue)
            {
                updated.ID = participant.Id.Value;
            }

            if (participant.Status.HasValue)
            {
                updated.Status = participant.Status.Value;
            }

            if (participant.DisplayName != null)
            {
                updated.DisplayName = participant.DisplayName;
            }

            // When a number is present, the resolved name replaces the DisplayName set just above;
            // callers do not await this method, so that assignment lands once the lookup
            // completes.
            if (participant.Number != null)
            {
                updated.Number = participant.Number;

                // try to resolve Number -> participant.DisplayName if there is no ConferenceParticipantName
                updated.DisplayName = await GetDisplayNameByNumber(participant.Number);
            }
        }

        /// <summary>
        /// bubble all participant actions
        /// </summary>
        /// <param name="info">
        /// The info.
        /// </param>
        /// <param name="participants">
        /// The participants.
        /// </param>
        private static async Task ProcessConferenceParticipants(
            ConferenceInfo info, ConferenceParticipants participants)
        {
            // A null participant block means no participant data; the list is left as is and
            // visibility is not recomputed.
            if (participants == null)
            {
                return;
            }

            // A full update clears first, so after the merge the list holds exactly the items
            // sent.
            if (participants.Action == MyPhone.Notifications.ActionType.FullUpdate)
            {
                info.Participants.Clear();
            }

            // Any other block action, such as Deleted, merges nothing; only visibility is
            // recomputed.
            switch (participants.Action)
            {
                case MyPhone.Notifications.ActionType.Inserted:
                case MyPhone.Notifications.ActionType.FullUpdate:
                case MyPhone.Notifications.ActionType.Updated:
                    foreach (var participant in participants.Items)
                    {
                        // Matching is by id only; an item without an id matches no local entry.
                        var localConf = info.Participants.FirstOrDefault(x => x.ID == participant.Id);
                        switch (participant.Action)
                        {
                            case MyPhone.Notifications.ActionType.Inserted:
                            case MyPhone.Notifications.ActionType.FullUpdate:
                                // Stays -1 when no local entry exists, which makes the item append
                                // rather than replace.
                                int index = -1;

                                // in case of podium panel when we add participant
                                // we also send event for organizer (ourself) but we already added that item
                                // In this case we must modify particular element not append a new one
                                if (localConf != null)
                                {
                                    index = info.Participants.IndexOf(localConf);
                                }

                                // The name is resolved only when a number exists and no name was
                                // sent; the result is written back into the message item and then
                                // used for the new row.
                                if (!string.IsNullOrEmpty(participant.Number) && string.IsNullOrEmpty(participant.DisplayName))
                                {
                                    participant.DisplayName = await GetDisplayNameByNumber(participant.Number);
                                }

                                // ReSharper disable once PossibleInvalidOperationException
                                var newItem = new PrivateConferenceParticipant(
                                    participant.Id.Value, participant.DisplayName, participant.Number, participant.Status.Value);
                                // A replaced entry keeps its position, which matters for the
                                // last-of-group rule in UpdateParticipantsVisibility.
                                if (index == -1)
                                {
                                    info.Participants.Add(newItem);
                                }
                                else
                                {
                                    info.Participants[index] = newItem;
                                }
                                break;
                            case MyPhone.Notifications.ActionType.Updated:
                                // A partial update never creates a row: an unknown id is skipped
                                // until an Inserted or FullUpdate item brings the full data.
                                if (localConf == null)
                                {
                                    // new filed in server so new participant was invited
                                    continue;
                                }
                                // Existing rows are updated in place, so bindings to that object
                                // see the change.
                                CopyParticipantState(localConf, participant);
                                break;
                            // Deleted items inside an Inserted, FullUpdate or Updated block remove
                            // the matching row by id; an unknown id is ignored.
                            case MyPhone.Notifications.ActionType.Deleted:
                                if (localConf != null)
                                {
                                    info.Participants.Remove(localConf);
                                }
                                break;
                        }
                    }
                    break;
            }

            // Runs after every non-null block, so a removal can make a hidden row with the same
            // number visible again.
            UpdateParticipantsVisibility(info);
        }

        /// <summary>
        /// Check if participant status means that he is in conference
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        private static bool IsGoodStatus(ConferenceParticipantStatus status)
        {
            // Returns true for Hold and Connected only.
            return status == MyPhone.Notifications.ConferenceParticipantStatus.HELDBYCONFERENCE || status == MyPhone.Notifications.ConferenceParticipantStatus.CONNECTED;
        }

        /// <summary>
        /// Updates visilibity of participants in a single conference. 
        /// </summary>
        /// <param name="info">The info.</param>
        private static void UpdateParticipantsVisibility(ConferenceInfo info)
        {
            // Visibility rule. An entry whose status passes IsGoodStatus is always shown. Any
            // other entry is grouped with all entries that have the same Number. It is hidden if
            // any entry in that group passes IsGoodStatus. Otherwise only the last entry of the
            // group is shown. Example: two Disconnected entries for number 201 give one visible row,
            // the later one.
            foreach (var item in info.Participants)
            {
                if (IsGoodStatus(item.Status))
                {
                    item.IsVisible = true;
                    continue;
                }

                // Same id , but after removing of which there is a good status
                var sameNumberParticipants =
                    info.Participants.Where(x => x.Number == item.Number);
                var isShouldHide = sameNumberParticipants.Any(x => IsGoodStatus(x.Status));
                if (isShouldHide)
                {
                    item.IsVisible = false;
                }
                else
                {
                    // Last follows list order, so the most recently appended entry of a number is
                    // the one shown; an entry replaced in place keeps its earlier position.
                    item.IsVisible = sameNumberParticipants.Last() == item;
                }
            }
        }

        /// <summary>
        /// Resolve number to the Full name from Db
        /// </summary>
        /// <param name="number">
        /// The number.
        /// </param>
        /// <returns>
        /// The resolved Name if it was found, otherwise empty string.
        /// </returns>
        private static async Task<string> GetPhoneBookContactFullName(string number)
        {
            // The phone book contact is tried first, and the extension lookup runs only when no
            // contact is found.
            var phoneBookService = App.GetServices().GetPhoneBookService();
            PhoneBookContact contact = await phoneBookService.FetchBestContactByNumber(number);
            ILocalExtensionInfo localExtensionInfo = null;
            if (contact == null)
            {
                localExtensionInfo = phoneBookService.FetchExtensionByNumber(number);
            }
            else
            {
                string fullname = string.Empty;
                // The company name is used only when first and last name are both empty; with
                // first name empty and last name Lee, the result is " Lee" trimmed to Lee.
                if (string.IsNullOrEmpty(contact.FirstName) && string.IsNullOrEmpty(contact.LastName))
                {
                    if (!string.IsNullOrEmpty(contact.CompanyName))
                    {
                        fullname = contact.CompanyName;
                    }
                }
                else
                {
                    fullname = contact.FirstName;
                }

                // Trim removes the joining space when one part is empty; on the company branch the
                // last name is empty, so the result is just the company name.
                return (fullname + " " + contact.LastName).Trim();
            }

            // An empty string here lets GetDisplayNameByNumber go on to the presence fallback.
            return localExtensionInfo != null ? (localExtensionInfo.FirstName + " " + localExtensionInfo.LastName).Trim() : string.Empty;
        }


        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     Clears this instance.
        /// </summary>
        public void Clear()
        {
            // The detailed participant list of the private conference is left alone; it is rebuilt
            // the next time the private conference goes back into the list.
            Conferences.Clear();
            _privateConference.Participants.Clear();
        }

        #endregion

        #region Methods

        private async void ProcessPrivateConference(MyExtensionInfo extension)
        {
            // The merge runs first so that the participant count checked below reflects this
            // message.
            await ProcessConferenceParticipants(_privateConference, extension.PrivateConference);
            // A negative index means the private conference is not in the list right now.
            int index = Conferences.IndexOf(_privateConference);
            // The list is changed only on a transition: it is added when it gains participants
            // while absent, and removed when it has none while present. While it stays present,
            // the detailed list is not rebuilt.
            if (_privateConference.Participants.Count > 0 && index < 0)
            {
                _privateConference.DetailedConferenceInfo.Participants.Clear();
                // The detailed list is built from the message items, not from the merged list, so
                // rows hidden by visibility rules still appear here.
                foreach (var participant in extension.PrivateConference.Items)
                {
                    // Participant list of private room always contains current extension
                    if (participant.Number == DialPadOperationsVM.Instance.CurrentUserProfileInfo.ExtensionNumber)
                    {
                        continue;
                    }

                    var x = new SimpleConferenceParticipantVM { Name = participant.DisplayName, Number = participant.Number };
                    _privateConference.DetailedConferenceInfo.Participants.Add(x);
                }

                // Inserting at index 0 keeps the private conference first, ahead of public
                // conferences and web meetings.
                Conferences.Insert(0, _privateConference);
            }
            else if (_privateConference.Participants.Count == 0 && index >= 0)
            {
                // Removed as soon as its last participant leaves, so HasAnyAudioConference stops
                // counting it.
                Conferences.RemoveAt(index);
            }
        }

        /// <summary>
        /// Initial Load of the list
        /// </summary>
        public void LoadDataFromChannel(IMyPhoneClientChannel channel)
        {
            // The private conference is processed only when the channel already has extension
            // info.
            if (channel != null && channel.MyInfo != null)
            {
                ProcessPrivateConference(channel.MyInfo);
            }
            // Web meetings are requested even when the channel is null; UpdateWebMeetingsInternal
            // checks App.Channel, not the channel passed here.
            UpdateWebMeetings();
        }

        /// <summary>
        /// Handles notifications for all notification except ExtensionInfo
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <param name="message">The message.</param>
        public void ProcessNotification(IMyPhoneClientChannel channel, IExtensible message)
        {
            // Both casts are tried, and messages of any other type are ignored.
            var extensionInfo = message as MyExtensionInfo;
            var conferences = message as MyPhone.Notifications.Conferences;
            if (extensionInfo != null)
            {
                ProcessPrivateConference(extensionInfo);
            }

            if (conferences != null)
            {
                ProcessPublicConferences(conferences);
            }
        }
        #endregion

        #region Processing of public conference part

        #region Static

        /// <summary>
        /// Sets the detailed conference information from ScheduleConferenceResponse.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="confState"></param>
        private static void SetConferenceDetailedInfo(ConferenceInfo info, ConferenceState confState)
        {
            // An existing details object is reused so that anything bound to it sees the updates;
            // a new one is made only when none exists.
            var detailedInfo = info.DetailedConferenceInfo ?? new DetailedConferenceInfoVM();
            info.DetailedConferenceInfo = detailedInfo;
            detailedInfo.IsNew = false;
            // -1 marks a conference state that carries no id.
            detailedInfo.Id = confState.Id ?? -1;
            
            if (confState.Description != null)
            {
                detailedInfo.DescriptionOfConference = confState.Description;
            }

            // Start and end are parsed with the schedule format and turned into local time. If
            // StartAt parses but EndAt is missing or malformed, StartDate is updated and Duration
            // keeps its previous value. Both failures are swallowed.
            try
            {
                detailedInfo.StartDate = DateTime.ParseExact(confState.StartAt, ConfScheduleVM.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).ToLocalTime();
                detailedInfo.Duration = DateTime.ParseExact(confState.EndAt, ConfScheduleVM.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).ToLocalTime() - detailedInfo.StartDate;
            }
            catch (FormatException)
            {
                // Ignore
            }
            catch (ArgumentNullException)
            {
                // Ignore
            }

            // Name, pin and schedule id are set only when present, so values from an earlier
            // message survive partial updates.
            if (confState.Name != null)
            {
                detailedInfo.NameOfConference = confState.Name;
            }

            // Public conferences are marked as not video but keep the WebMeeting profile type.
            detailedInfo.VideoConference = false;
            detailedInfo.VideoConferenceProfileType = VideoConferenceProfileType.WebMeeting;
            if (confState.PinCode != null)
            {
                detailedInfo.PinCode = confState.PinCode;
            }
            
            if (confState.DisableUserInteractions.HasValue)
            {
                // Runs only when the server sent a value, so EnableAnnouncements takes the
                // DisableUserInteractions value as is; otherwise it keeps its previous value.
                detailedInfo.EnableAnnouncements = confState.DisableUserInteractions.GetValueOrDefault(true);
            }
            
            if (confState.ScheduleID.HasValue)
            {
                detailedInfo.ScheduleId = confState.ScheduleID.Value;
            }
        }

        /// <summary>
        /// Sets the detailed conference information from ScheduleWebMeetingResponse.
        /// </summary>
        /// <param name="info">
        /// The info.
        /// </param>
        /// <param name="webMeeting">
        /// The web meeting.
        /// </param>
        private static void SetConferenceDetailedInfo(ConferenceInfo info, WebMeetingState webMeeting)
        {
            // Same reuse rule as the ConferenceState overload: anything bound to the details
            // object keeps seeing it.
            var detailedInfo = info.DetailedConferenceInfo ?? new DetailedConferenceInfoVM();
            info.DetailedConferenceInfo = detailedInfo;
            detailedInfo.IsNew = false;
            detailedInfo.Id = webMeeting.Id ?? -1;
            detailedInfo.WebMeetingState = webMeeting;
            detailedInfo.DescriptionOfConference = webMeeting.Description;
            // A missing duration gives a zero span; for example, a value of 90 gives 1 hour 30
            // minutes.
            detailedInfo.Duration = !webMeeting.Duration.HasValue
                                        ? TimeSpan.FromMinutes(0)
                                        : TimeSpan.FromMinutes(webMeeting.Duration.Value);
            
            detailedInfo.HideNames = webMeeting.HideParticipants.GetValueOrDefault();

            // Fill corresponding instances from concret source
            var videoSettings = DialPadOperationsVM.Instance.CurrentUserProfileInfo.VideoConferenceSettings;

            // The MCU whose FQDN equals the preferred MCU is picked, or the default one; without
            // video settings, the MCU and both bandwidths keep their previous values.
            if (videoSettings != null)
            {
                detailedInfo.Mcu = videoSettings.Mcus.FirstOrDefault(m => m.Fqdn == webMeeting.PreferredMCU)
                                   ?? videoSettings.GetDefaultMcu();
            }

            detailedInfo.NameOfConference = webMeeting.Name;
            detailedInfo.OrganizerConnectsFirst = webMeeting.NeedOrganizer.GetValueOrDefault();
            if (videoSettings != null)
            {
                // The meeting's data bitrate wins, and the profile default is used only when the
                // meeting sends none.
                detailedInfo.ScreenSharingBandwidth = webMeeting.BitrateData
                                                      ?? videoSettings.DefaultDataBitrate;
            }

            // This parse has no catch, so a missing or malformed StartAtUTC throws out of here;
            // inside UpdateWebMeetingsInternal that ends the refresh at the log call.
            detailedInfo.StartDate = DateTime.ParseExact(
                webMeeting.StartAtUTC, ConfScheduleVM.DATE_TIME_FORMAT, CultureInfo.InvariantCulture).ToLocalTime();
            if (videoSettings != null)
            {
                // The bandwidth entry is matched on exact speed, the meeting's video bitrate or
                // else the default; with no matching entry the value becomes null.
                detailedInfo.VideoBandwidth =
                    videoSettings.BitratesWithNames.FirstOrDefault(
                        b => b.Speed == (webMeeting.BitrateVideo ?? videoSettings.DefaultBitrate));
            }

            detailedInfo.VideoConference = true;
            detailedInfo.AllowParticipantControl = webMeeting.CanChangeMedia.GetValueOrDefault();
            detailedInfo.VideoConferenceProfileType = VideoConferenceProfileType.WebMeeting;
            string participantsProperties = webMeeting.ParticipantsProperties;
            // Rights come from letters in ParticipantsProperties, ignoring case: "av" grants audio
            // and video but not chat, and a null string grants none.
            detailedInfo.ParticipantRightsAudio = participantsProperties != null
                                                     && participantsProperties.IndexOf(
                                                         "A", StringComparison.OrdinalIgnoreCase) >= 0;
            detailedInfo.ParticipantRightsVideo = participantsProperties != null
                                                     && participantsProperties.IndexOf(
                                                         "V", StringComparison.OrdinalIgnoreCase) >= 0;
            detailedInfo.ParticipantRightsChat = participantsProperties != null
                                                    && participantsProperties.IndexOf("T", StringComparison.OrdinalIgnoreCase) >= 0;

            detailedInfo.OrganizerEmail = webMeeting.Organizer?.Email;

            detailedInfo.PinCode = webMeeting.Pin;
            // A missing ForceModerator is treated as true.
            detailedInfo.EveryoneIsAnOrganizer = webMeeting.ForceModerator ?? true;
            // Participants are rebuilt from scratch on every call, so removed participants
            // disappear.
            detailedInfo.Participants.Clear();
            foreach (var wmParticipant in webMeeting.Participants.Items)
            {
                AddParticipant(detailedInfo.Participants, wmParticipant.Email, wmParticipant);
            }
        }

        private static void AddParticipant(
            ObservableCollection<SimpleConferenceParticipantVM> participants,
            string email,
            WebMeetingParticipant wmParticipant)
        {
            // A phone book participant whose email matches, ignoring case, supplies both name and
            // email, and the web meeting name is then ignored.
            ConferenceParticipantInfo local =
                ConferenceParticipantVM.Instance.PhoneBookConferenceParticipants.FirstOrDefault(
                    phnbk => string.Equals(phnbk.Email, email, StringComparison.OrdinalIgnoreCase));
            
            if (local != null)
            {
                participants.Add(new SimpleConferenceParticipantVM { Name = local.FullNameOrCompany, Email = local.Email });
                return;
            }

            var newItem = new SimpleConferenceParticipantVM { Email = email };
            // With no web meeting participant, the row carries only the email.
            if (wmParticipant != null)
            {
                newItem.Name = wmParticipant.Name;
            }
            participants.Add(newItem);
        }

        /// <summary>
        /// Copies the conference state from the source info to target.
        /// </summary>
        /// <param name="info">
        /// The info.
        /// </param>
        /// <param name="confState">
        /// The confState.
        /// </param>
        private static void CopyConferenceState(ConferenceInfo info, ConferenceState confState)
        {
            // As with participants, only fields present in the message overwrite the summary, so
            // partial updates keep earlier values.
            if (confState.Id.HasValue)
            {
                info.Id = confState.Id.Value;
            }

            if (confState.Name != null)
            {
                info.Name = confState.Name;
            }

            if (confState.Description != null)
            {
                info.Description = confState.Description;
            }

            if (!string.IsNullOrEmpty(confState.StartAt))
            {
                info.StartAt = confState.StartAt;
            }
            
            if (!string.IsNullOrEmpty(confState.EndAt))
            {
                info.EndAt = confState.EndAt;
            }
            
            if (confState.IsActive.HasValue)
            {
                info.IsActive = confState.IsActive.Value;
            }
            
            if (confState.IsScheduled.HasValue)
            {
                info.IsScheduled = confState.IsScheduled.Value;
            }
            
            if (confState.PinCode != null)
            {
                info.PinCode = confState.PinCode;
            }

            if (confState.ScheduleID.HasValue)
            {
                info.ScheduleId = confState.ScheduleID.Value;
            }

            // Details are refreshed after the summary fields so that the start-now check below
            // compares against the pin from this message.
            SetConferenceDetailedInfo(info, confState);

            // Runs for every new or updated public conference, so a start-now conference is
            // dialled as soon as its pin appears.
            CheckStartNowConference(info);
        }

        /// <summary>
        /// If new scheduled conference matches to StartNowConference pin, then redial to new conference from scratch
        /// </summary>
        /// <param name="conference">
        /// The conference.
        /// </param>
        private static void CheckStartNowConference(ConferenceInfo conference)
        {
            var startNowPin = DialPadOperationsVM.Instance.CurrentUserProfileInfo.Conferences.StartNowConferencePin;
            // Both a non-empty pending pin and an exact match with the conference pin are needed.
            if (!string.IsNullOrEmpty(startNowPin) && startNowPin == conference.DetailedConferenceInfo.PinCode)
            {
                // The pending pin is cleared before dialling, so later updates of the same
                // conference do not dial again.
                DialPadOperationsVM.Instance.CurrentUserProfileInfo.Conferences.StartNowConferencePin = null;
                // The dial pad places the conference call with the pin, then the view switches to
                // the private conference participant panel.
                var dialPad = (DialPadView)App.GetMainWindow().GetControl(ControlInView.DialPad);
                dialPad.MakeConferenceCall(startNowPin);
                var params1 = new ControlInViewEventArgs(ControlInView.PrivateConferenceParticipants);
                Biz.Instance.OnControlInViewChanged(params1);
            }
        }

        /// <summary>
        /// The map web meeting.
        /// </summary>
        /// <param name="webMeeting">
        /// The web meeting.
        /// </param>
        /// <returns>
        /// The <see cref="ConferenceInfo"/>.
        /// </returns>
        private static ConferenceInfo MapWebMeeting(WebMeetingState webMeeting)
        {
            // Id.Value needs an id; a web meeting without one throws here.
            var conf = new ConferenceInfo
                {
                    Id = webMeeting.Id.Value,
                    Name = webMeeting.Name,
                    Description = webMeeting.Description,
                    StartAt = webMeeting.StartAtUTC,
                    PinCode = webMeeting.Pin,
                    IsScheduled = true,
                    IsWebMeeting = true,
                };
            
            foreach (var participant in webMeeting.Participants.Items)
            {
                // Web meeting participants get id -1 and a held status, which IsGoodStatus
                // accepts, so every row counts as in the conference and is shown.
                var conferenceParticipant = new PrivateConferenceParticipant(-1, participant.Name, participant.ExtensionNumber, ConferenceParticipantStatus.HELDBYCONFERENCE);

                conferenceParticipant.IsVisible = true;
                conf.Participants.Add(conferenceParticipant);
            }

            // The detailed info is filled last, from the same web meeting state.
            SetConferenceDetailedInfo(conf, webMeeting);
            return conf;
        }

        #endregion Static

        private void ProcessPublicConferences(MyPhone.Notifications.Conferences msg)
        {
            var actionType = msg.Action;

            // A full update removes every entry except the private conference, web meetings
            // included, until the next web meeting refresh adds them back.
            if (actionType == MyPhone.Notifications.ActionType.FullUpdate)
            {
                Conferences.Remove(x => x != _privateConference);
            }

            switch (actionType)
            {
                case MyPhone.Notifications.ActionType.FullUpdate:
                case MyPhone.Notifications.ActionType.Updated:

                    // An empty or missing item list leaves the list as it is after any full update
                    // clear.
                    if (msg.Items != null && msg.Items.Count > 0)
                    {
                        foreach (var confState in msg.Items)
                        {
                            // A cancelled conference is removed by id whatever its own action is.
                            if (confState.Cancelled.GetValueOrDefault())
                            {
                                _RemoveConference(confState.Id);
                                continue;
                            }

                            // check if already exists
                            if (confState.Action.HasValue)
                            {
                                switch (confState.Action.Value)
                                {
                                    case MyPhone.Notifications.ActionType.Inserted:
                                    case MyPhone.Notifications.ActionType.FullUpdate:
                                    case MyPhone.Notifications.ActionType.Updated:
                                        // The lookup by Id runs over the whole list; a match is
                                        // updated in place rather than replaced.
                                        var info = _conferences.FirstOrDefault(confInfo => confInfo.Id == confState.Id);
                                        var isNew = false;
                                        if (info == null)
                                        {
                                            info = new ConferenceInfo();
                                            isNew = true;
                                        }

                                        // State and participants are filled before the new entry
                                        // is added, so it appears in the list complete.
                                        CopyConferenceState(info, confState);
                                        ProcessConferenceParticipants(info, confState.Participants);

                                        if (isNew)
                                        {
                                            _conferences.Add(info);
                                        }

                                        break;
                                    case MyPhone.Notifications.ActionType.Deleted:
                                        // Removal goes by id; an unknown or null id does nothing.
                                        _RemoveConference(confState.Id);
                                        break;
                                }
                            }
                        }
                    }

                    break;
            }
        }

        private void _RemoveConference(int? id)
        {
            // A null id leaves the list unchanged.
            if (id == null)
            {
                return;
            }

            // Only the first entry with a matching id is removed.
            for (var i = 0; i < _conferences.Count; i++)
            {
                if (_conferences[i].Id == id)
                {
                    _conferences.RemoveAt(i);
                    return;
                }
            }
        }
        #endregion

        #region Web Meeting Notification Part

        /// <summary>
        /// Updates all web meetings leading to update of Conferences list.
        /// </summary>
        private async Task UpdateWebMeetingsInternal()
        {
            try
            {
                // No request is sent unless the application channel exists and is authenticated.
                if (App.Channel == null || !App.Channel.IsAuthenticated)
                {
                    return;
                }

                var response = await App.Channel.RequestAsync(new RequestGetWebMeetings());
                // Any other response type leaves the list unchanged.
                if (!(response is WebMeetings))
                {
                    return;
                }

                // Map and mark all web meetings as visible, hidden property will be evaluated later in the ConferenceInfo
                ConferenceInfo[] oldWebMeetings = _conferences.Where(c => c.IsWebMeeting).ToArray();
                var newWebMeetings = new List<ConferenceInfo>();
                var meetings = response as WebMeetings;
                foreach (var webMeeting in meetings.Items)
                {
                    if (string.Equals(QuickMeetingName, webMeeting.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    // A missing IsPrivateRoom value counts as not a private room.
                    var isPrivateRoom = webMeeting.IsPrivateRoom.HasValue && webMeeting.IsPrivateRoom.Value;
                    if (isPrivateRoom)
                    {
                        continue;
                    }

                    newWebMeetings.Add(MapWebMeeting(webMeeting));
                }

                // Calculate differences
                var deleted =
                    oldWebMeetings.Where(old => newWebMeetings.All(m => m.Id != old.Id));
                var added =
                    newWebMeetings.Where(meeting => oldWebMeetings.All(m => m.Id != meeting.Id));
                var updated =
                    oldWebMeetings.Where(old => newWebMeetings.Any(m => m.Id == old.Id)).Select(m => m.Id);

                // Update
                foreach (var add in added)
                {
                    _conferences.Add(add);
                }

                foreach (var delete in deleted)
                {
                    _conferences.Remove(delete);
                }

                // Updated meetings are swapped for the freshly mapped object, not patched; adding
                // before removing moves them to the end of the list.
                foreach (int id in updated)
                {
                    var oldItem = _conferences.FirstOrDefault(c => c.IsWebMeeting && c.Id == id);
                    var newItem = newWebMeetings.FirstOrDefault(c => c.Id == id);
                    _conferences.Add(newItem);
                    _conferences.Remove(oldItem);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged, and any changes already made to the list stay.
                Log.Exception(ex);
            }
        }

        #endregion Web Meeting Notification Part

        #region Public, Compileable Methods

        /// <summary>
        /// Updates all web meetings leading to update of Conferences list.
        /// </summary>
        public async void UpdateWebMeetings()
        {
            // Callers cannot await this; exceptions inside are already caught and logged.
            await this.UpdateWebMeetingsInternal();
        }
        
        /// <summary>
        /// Updates all web meetings leading to update of Conferences list.
        /// </summary>
        public Task UpdateWebMeetingsAwaitable()
        {
            // Same refresh, but returns the task for callers that must wait for the list to
            // settle.
            return this.UpdateWebMeetingsInternal();
        }
        #endregion Public, Compileable Methods

        #region Property Implementations

        public ObservableCollection<ConferenceInfo> Conferences
        {
            get
            {
                // Always the same collection instance, so UI bindings see adds and removes without
                // re-binding.
                return _conferences;
            }
        }

        public string StartNowConferencePin
        {
            get
            {
                return _startNowConferencePin;
            }
            set
            {
                _startNowConferencePin = value;
            }
        }

        #endregion Property Implementations
    }
}
