/*
 * Turns conference actions from the UI into requests over App.Channel and keeps the user's
 * conference data in step with the replies. Deleting or stopping asks for confirmation first.
 * Creating or editing branches on meeting type: a web meeting is sent as a WebMeetingState whose
 * unchanged fields are left null, and an audio conference is sent as a scheduled-conference upsert
 * built on a server template. Reloading a scheduled audio conference resolves its packed
 * participant strings through the presence list and the phone book service. Live add, drop and
 * mute actions all go through SendRequestChangeConference, which adds the PIN for non-private
 * conferences.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using _soldeLin.AppWindows;
using _soldeLin.Helpers;
using _soldeLin.Views.Conference;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.Interfaces;
using ProtoBuf;
using _soldeLin.Views;
using _soldeLin.Model;

namespace _soldeLin.ViewModel
{
    public static class ConferenceAPI
    {
        /// <summary>
        /// Nothing happens until the user confirms. A web meeting is then deleted by sending its
        /// state marked Deleted and refreshing the list. A private conference has each participant
        /// dropped one by one. Any other conference gets a single "delete" change request with hold
        /// "0".
        /// </summary>
        public static void DeleteConference(ConferenceInfo conference, bool stop = false)
        {
            if (conference == null)
            {
                return;
            }

            var titleResource = stop ? "Conference_Stop" : "Conference_Delete";
            var messageResource = stop ? "Conference_StopConfirmMessage" : "Conference_DeleteConfirmMessage";

            // The fourth argument and the ShowFakeDialog callback appear to make the window a
            // confirmation, with the lambda running only on acceptance. Title and text come from
            // the stop or delete resources chosen above.
            new MessageWindow(Application.Current.TryFindResource(titleResource).ToString(), Application.Current.TryFindResource(messageResource).ToString(), App.Current.MainWindow, true)
                .ShowFakeDialog(() =>
            {
                if (conference == null)
                {
                    return;
                }

                if (conference.IsWebMeeting)
                {
                    var newState = conference.DetailedConferenceInfo.WebMeetingState;
                    // The request is this meeting's own state with only its Action set, so the
                    // server knows which meeting to remove.
                    newState.Action = ActionType.Deleted;

                    var result = App.Channel.Request(newState) as ResponseAcknowledge;

                    if (!result.Success.Value)
                    {
                        new MessageWindow(Application.Current.TryFindResource("MainTitle").ToString(), result.Message, App.Current.MainWindow).Show();
                    }

                    // The list is refreshed even after a failed request, so the view shows what
                    // the server still holds.
                    DialPadOperationsVM.Instance.CurrentUserProfileInfo.Conferences.UpdateWebMeetings();
                }
                else
                {
                    if (conference.IsPrivate)
                    {
                        foreach (var p in conference.Participants)
                        {
                            DropConferenceParticipant(p, conference);
                        }
                    }
                    else
                    {
                        SendRequestChangeConference(new RequestChangeConference { method = "delete", hold = "0" }, conference);
                    }
                }
            }, null);
        }

        /// <summary>
        /// Video conferences take the synchronous web meeting path and pass on its result. Audio
        /// conferences always report true, even if no template came back or the queued request
        /// later fails.
        /// </summary>
        public static async Task<bool> CreateOrUpdateConference(DetailedConferenceInfoVM details, bool startNow)
        {
            if (details.VideoConference)
            {
                return CreateOrUpdateWebMeeting(details);
            }
            await CreateOrUpdateAudioConference(details, startNow);
            return true;
        }

        /// <summary>
        /// Builds a change set against the last state the server returned. Fields equal to the old
        /// value are sent as null, and participants carry Inserted, Updated, Deleted or NoUpdates
        /// actions. Returns false when there is no authenticated channel or the server acknowledges
        /// a failure.
        /// </summary>
        private static bool CreateOrUpdateWebMeeting(DetailedConferenceInfoVM details)
        {
            if (App.Channel == null || !App.Channel.IsAuthenticated)
            {
                return false;
            }

            var state = details.WebMeetingState;
            if (state == null)
            {
                // A new meeting starts from an empty state whose Participants list must exist
                // before the loops below read Items; it is held only once the server returns it.
                state = new WebMeetingState();
                state.Participants = new WebMeetingParticipants();
            }
            else
            {
                // The request is built on the result of Clone, not on details.WebMeetingState; the
                // held state is replaced only by the server's reply further down.
                state = state.Clone();
            }

            state.MeetingProfile = (details.VideoConferenceProfileType == VideoConferenceProfileType.WebMeeting) ? WebMeetingProfile.Webmeeting : WebMeetingProfile.Webinar;
            // Each field from here is a delta: an unchanged value is sent as null. Example: old
            // Name "Sales" with new name "Sales" sends null, while "Sales 2" is sent as is. For a
            // new meeting the empty state makes every non-null value count as a change.
            state.Name = state.Name == details.NameOfConference ? null : details.NameOfConference;
            state.Description = state.Description == details.DescriptionOfConference ? null : details.DescriptionOfConference;
            // Duration is compared in whole minutes, so a 90-minute TimeSpan is sent as 90.
            state.Duration = state.Duration == (int)details.Duration.TotalMinutes ? (int?)null : (int)details.Duration.TotalMinutes;
            state.BitrateData = state.BitrateData == details.ScreenSharingBandwidth ? (int?)null : details.ScreenSharingBandwidth;
            state.BitrateVideo = state.BitrateVideo == details.VideoBandwidth.Speed ? (int?)null : details.VideoBandwidth.Speed;
            state.HideParticipants = state.HideParticipants == details.HideNames ? (bool?)null : details.HideNames;
            // Id is not diffed: a positive Id names the meeting to update, and zero or below
            // leaves it null, which marks a new meeting.
            state.Id = details.Id <= 0 ? (int?)null : details.Id;
            state.NeedOrganizer = state.NeedOrganizer == details.OrganizerConnectsFirst ? (bool?)null : details.OrganizerConnectsFirst;
            state.PreferredMCU = state.PreferredMCU == details.Mcu?.Fqdn ? null : details.Mcu?.Fqdn;
            var startTime = details.StartDate.ToUniversalTime().ToString(ConfScheduleVM.DATE_TIME_FORMAT);
            // The start time is compared as the formatted UTC string, so a local start that maps
            // to the same UTC text counts as unchanged.
            state.StartAtUTC = state.StartAtUTC == startTime ? null : startTime;
            state.CanChangeMedia = state.CanChangeMedia == details.AllowParticipantControl ? (bool?)null : details.AllowParticipantControl;

            // Rights are packed as letters in a fixed order. Example: audio and chat allowed,
            // video not, gives "AT"; nothing allowed gives an empty string.
            var rights = (details.ParticipantRightsAudio ? "A" : string.Empty)
                                         + (details.ParticipantRightsVideo ? "V" : string.Empty)
                                         + (details.ParticipantRightsChat ? "T" : string.Empty);

            state.ParticipantsProperties = state.ParticipantsProperties == rights ? null : rights;
            state.ForceModerator = state.ForceModerator == details.EveryoneIsAnOrganizer ? (bool?)null : details.EveryoneIsAnOrganizer;

            // Old participants are matched to the edited list by email, ignoring case. Anyone no
            // longer listed is marked Deleted but stays in Items so the server receives the
            // removal.
            foreach (var oldPart in state.Participants.Items)
            {
                var newPart = details.Participants.FirstOrDefault(exp => string.Equals(exp.Email, oldPart.Email, StringComparison.OrdinalIgnoreCase));
                if (newPart == null)
                {
                    oldPart.Action = ActionType.Deleted;
                }
            }

            // A new email becomes an Inserted entry. An existing one is Updated only if its number
            // or name changed. An unchanged one is skipped and keeps whatever Action it already
            // had.
            foreach (var p in details.Participants)
            {
                var item = state.Participants.Items.FirstOrDefault(exp => string.Equals(exp.Email, p.Email, StringComparison.OrdinalIgnoreCase));
                if (item == null)
                {
                    item = new WebMeetingParticipant
                    {
                        Action = ActionType.Inserted,
                        Email = p.Email
                    };
                    state.Participants.Items.Add(item);
                }
                else
                {
                    if (item.ExtensionNumber == p.Number && item.Name == p.Name)
                    {
                        continue;
                    }
                    item.Action = ActionType.Updated;
                }

                item.ExtensionNumber = p.Number;
                item.Name = p.Name;

                // With neither a number nor a name, the display name falls back to the text before
                // the first '@' of the email.
                if (string.IsNullOrWhiteSpace(item.ExtensionNumber) &&
                    string.IsNullOrWhiteSpace(item.Name))
                {
                    var pos = p.Email.IndexOf("@", StringComparison.Ordinal);
                    item.Name = p.Email.Substring(0, pos);
                }
            }

            // Any participant still without an Action, such as an unchanged one from a state that
            // had none, is sent as NoUpdates.
            foreach (var p in state.Participants.Items.Where(t => ! t.Action.HasValue))
            {
                p.Action = ActionType.NoUpdates;
            }

            state.CalendarType = CalendarServiceType.NoService;

            // The reply is either a new WebMeetingState, which is stored on details, or an
            // acknowledgement. Only a failed acknowledgement stops the method. Any other reply
            // still refreshes the list and returns true.
            var response = App.Channel.Request(state);

            var newWebMeetingState = response as WebMeetingState;
            if (newWebMeetingState != null)
            {
                details.WebMeetingState = newWebMeetingState;
            }

            var ack = response as ResponseAcknowledge;
            if (ack != null)
            {
                if (!ack.Success.Value)
                {
                    new MessageWindow(Application.Current.TryFindResource("MainTitle").ToString(), ack.Message, App.Current.MainWindow).Show();
                    return false;
                }
            }

            DialPadOperationsVM.Instance.CurrentUserProfileInfo.Conferences.UpdateWebMeetings();

            return true;
        }

        /// <summary>
        /// Needs the server template first, because its Moderators and EmailBody are copied into
        /// the upsert. Without a template nothing is sent.
        /// </summary>
        private static async Task CreateOrUpdateAudioConference(DetailedConferenceInfoVM details, bool startNow)
        {
            var sc = await GetConferenceTemplate();
            if (sc == null)
            {
                return; // something is wrong with conference templates... nothing to operate
            }


            // The current user is removed by extension number and then added back once as the
            // organizer, with name, number and email taken from the profile.
            var nonCurrentUserParticipants = details.Participants.Where(p => p.Number != DialPadOperationsVM.Instance.CurrentUserProfileInfo.ExtensionNumber).ToList();
            var allParticipants = new List<SimpleConferenceParticipantVM>(nonCurrentUserParticipants);

            var profileInfo = DialPadOperationsVM.Instance.CurrentUserProfileInfo;
            var organizer = new SimpleConferenceParticipantVM
            {
                Name = profileInfo.FullName,
                Number = profileInfo.ExtensionNumber,
                IsExtension = true,
                Email = profileInfo.Email
            };

            allParticipants.Add(organizer);

            // Example with organizer 100 and extensions 101 and 102: startNow sends "101,102", and
            // scheduling sends "101,102,100".
            var internalParticipants = startNow ? // very strange piece of code, that just doesn't work without that trick
                    String.Join(",", nonCurrentUserParticipants.Where(p => p.IsExtension).Select(p => p.Number)) :  // adding everyone but organizer first
                    String.Join(",", allParticipants.Where(p => p.IsExtension).Select(p => p.Number));

            // Only non-extension participants that have a number are dialled out to; the organizer
            // can never appear here.
            var callToExternalNumbers = string.Join(",", nonCurrentUserParticipants.Where(p => !p.IsExtension && !String.IsNullOrEmpty(p.Number)).Select(p => p.Number));
            // Emails go only to non-extension participants. The organizer counts as an extension,
            // so the organizer's email is included only when startNow adds it.
            var emails = allParticipants.Where(p => !string.IsNullOrEmpty(p.Email) && !p.IsExtension).Select(p => p.Email).ToList();
            if (startNow)
            {
                emails.Add(organizer.Email);
            }
            var joinedEmails = string.Join(",", emails);

            // A null Id asks the server to create a new schedule. Example: a 10:00 local start
            // with a one-hour duration sends the UTC forms of 10:00 and 11:00.
            var conference = new RequestUpsertScheduledConference
            {
                Id = details.IsNew ? (int?) null : details.ScheduleId,
                StartAtUTC = details.StartDate.ToUniversalTime().ToString(ConfScheduleVM.DATE_TIME_FORMAT),
                EndAtUTC = (details.StartDate + details.Duration).ToUniversalTime().ToString(ConfScheduleVM.DATE_TIME_FORMAT),
                Name = details.NameOfConference,
                Description = details.DescriptionOfConference,
                DisableUserInteractions = !details.EnableAnnouncements,
                Emails = joinedEmails,
                InternalParticipants = internalParticipants,
                CallToExternalNumbers = callToExternalNumbers,
                ConferencePIN = details.PinCode,
                Moderators = sc.Moderators,
                EmailBody = sc.EmailBody,
                ExternalNumberOfConference = details.MainDidNumber,
                CalendarType = CalendarServiceType.NoService
            };

            // The request runs through RequestHelper with a "sending request" message. For an
            // existing conference the callback reloads its schedule into details.
            RequestHelper.RunRequestAsync(conference, async (success, msg) =>
            {
                if (!details.IsNew)
                {
                    await UpdateScheduledAudioConferenceData(details);
                }
            }, Application.Current.TryFindResource("Msg_SendingRequest").ToString());
        }

        /// <summary>
        /// Asks the server for the schedule by ScheduleId and PinCode. Any reply that is not a
        /// RequestUpsertScheduledConference leaves details untouched.
        /// </summary>
        public static async Task UpdateScheduledAudioConferenceData(DetailedConferenceInfoVM details)
        {
            var request = new RequestGetConferenceSchedule
            {
                Id = details.ScheduleId,
                PinCode = details.PinCode
            };

            var responce = await App.Channel.RequestAsync(request);
            var sc = responce as RequestUpsertScheduledConference;
            if (sc == null)
            {
                return;
            }

            if (sc.DisableUserInteractions != null)
            {
                // This is written to the details object passed in, before it may be swapped for
                // the copy held in the profile list below.
                details.EnableAnnouncements = !sc.DisableUserInteractions.Value;
            }

            // Participants are refreshed on the matching audio entry in the user's conference list
            // when one exists, so that list shows the reloaded members; otherwise they go on the
            // passed-in details.
            var conferenceWithUpdatedDetails = DialPadOperationsVM.Instance.CurrentUserProfileInfo.Conferences.Conferences
                .FirstOrDefault(c => c.DetailedConferenceInfo != null && !c.DetailedConferenceInfo.VideoConference &&
                                     c.DetailedConferenceInfo.ScheduleId == details.ScheduleId)?.DetailedConferenceInfo;

            if (conferenceWithUpdatedDetails != null)
            {
                details = conferenceWithUpdatedDetails;
            }

            // The list is cleared and refilled in place instead of being replaced, so any view
            // bound to this collection gets the change.
            details.Participants.Clear();

            var participants = await BuildConferenceParticipantsAsync(sc);
            foreach (var p in participants)
            {
                details.Participants.Add(p);
            }
        }

        /// <summary>
        /// Splits a packed comma list and trims each entry. Example: "101, 102,,103" gives 101, 102
        /// and 103. A null input gives an empty sequence.
        /// </summary>
        private static IEnumerable<string> Unpack(string x)
        { 
            return x?.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray() ?? new string[0];
        }

        /// <summary>
        /// A blank contact field never matches. Otherwise the field is passed through
        /// StripSpecialCharaceters and must then equal number exactly.
        /// </summary>
        private static bool _stripFirstAndCompare(string contactField, string number)
        {
            if (string.IsNullOrWhiteSpace(contactField)) return false;
            return DialPadOperationsVM.Instance.StripSpecialCharaceters(contactField) == number;
        }

        /// <summary>
        /// Each internal number becomes an extension participant, in the order given. Name and
        /// email come from the first presence entry with that extension number, or stay empty when
        /// none is found.
        /// </summary>
        private static IEnumerable<SimpleConferenceParticipantVM> RestoreContactsByExtensionNumber(RequestUpsertScheduledConference sc)
        {
            var result = new List<SimpleConferenceParticipantVM>();
            foreach (var number in Unpack(sc.InternalParticipants))
            {
                var presence = AllUserPresenceInfoVM.Instance.EverybodyUnique.FirstOrDefault(x => x.ExtensionNumber == number);
                if (presence != null)
                {
                    result.Add(new SimpleConferenceParticipantVM
                    {
                        Name = presence.DisplayName,
                        Email = presence.EmailAddress,
                        Number = number,
                        IsExtension = true
                    });
                }
                else
                {
                    result.Add(new SimpleConferenceParticipantVM
                    {
                        Name = "",
                        Email = "",
                        Number = number,
                        IsExtension = true
                    });
                }
            }
            return result;
        }

        /// <summary>
        /// Pairs each lookup key with its result, so the results of Task.WhenAll can be matched
        /// back to the number or email that was asked for.
        /// </summary>
        private struct ContactsRequestResult
        {
            public string request;
            public PhoneBookContact contact;
        }

        /// <summary>
        /// The contact may be null when the phone book has no match; callers check for this.
        /// </summary>
        private static async Task<ContactsRequestResult> RequestContactByNumber(string request)
        {
            var phoneBookService = App.GetServices().GetPhoneBookService();
            PhoneBookContact c = await phoneBookService.FetchBestContactByNumber(request);
            return new ContactsRequestResult
            {
                request = request,
                contact = c
            };
        }

        private static async Task<ContactsRequestResult> RequestContactByEmail(string request)
        {
            var phoneBookService = App.GetServices().GetPhoneBookService();
            PhoneBookContact c = await phoneBookService.FetchBestContactByEmail(request);
            return new ContactsRequestResult
            {
                request = request,
                contact = c
            };
        }

        /// <summary>
        /// Builds the list in a fixed order: internal extensions, then external numbers, then
        /// emails. External numbers are first matched against presence mobile numbers. The rest are
        /// looked up in the phone book in parallel, and unknown entries keep only their number or
        /// email.
        /// </summary>
        private static async Task<IEnumerable<SimpleConferenceParticipantVM>> BuildConferenceParticipantsAsync(RequestUpsertScheduledConference sc)
        {
            var result = new List<SimpleConferenceParticipantVM>();
            if (sc == null)
            {
                return result;
            }

            result.AddRange(RestoreContactsByExtensionNumber(sc));

            var phoneBookService = App.GetServices().GetPhoneBookService();
            List<Task<ContactsRequestResult>> pendingResponses = new List<Task<ContactsRequestResult>>();

            foreach (var number in Unpack(sc.CallToExternalNumbers))
            {
                var presence = AllUserPresenceInfoVM.Instance.EverybodyUnique.FirstOrDefault(x => x.MobileNumber == number);
                if (presence != null)
                {
                    result.Add(new SimpleConferenceParticipantVM
                    {
                        Name = presence.DisplayName,
                        Email = presence.EmailAddress,
                        Number = number
                    });
                }
                else
                {
                    // Lookups start at once and run concurrently. Task.WhenAll returns their
                    // results in the order they were started, so the list order follows the packed
                    // string.
                    pendingResponses.Add(RequestContactByNumber(number));
                }
            }

            ContactsRequestResult[] responses = await Task.WhenAll(pendingResponses);
            foreach (var entry in responses)
            {
                var c = entry.contact;
                var number = entry.request;
                if (c != null)
                {
                    result.Add(new SimpleConferenceParticipantVM
                    {
                        Name = c.FullNameOrCompany,
                        Email = c.Email,
                        Number = number
                    });
                }
                else
                {
                    result.Add(new SimpleConferenceParticipantVM
                    {
                        Name = "",
                        Email = "",
                        Number = number
                    });
                }
            }

            // The task list is reused for the email lookups; its earlier tasks have already
            // completed above.
            pendingResponses.Clear();

            foreach (var email in Unpack(sc.Emails))
            {
                // An email is looked up only if no participant gathered so far has exactly that
                // email, compared with case. This avoids listing a person twice when a number
                // lookup already found them.
                if (!result.Any(x => x.Email == email))
                {
                    pendingResponses.Add(RequestContactByEmail(email));
                }
            }

            responses = await Task.WhenAll(pendingResponses);
            foreach (var entry in responses)
            {
                var c = entry.contact;
                if (c != null)
                {
                    // A found contact keeps its phone book email rather than the requested one,
                    // and no number.
                    result.Add(new SimpleConferenceParticipantVM
                    {
                        Name = c.FullNameOrCompany,
                        Email = c.Email,
                        Number = "",
                        IsExtension = false
                    });
                }
                else
                {
                    string email = entry.request;
                    result.Add(new SimpleConferenceParticipantVM
                    {
                        Name = "",
                        Email = email,
                        Number = "",
                        IsExtension = false
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// Stopping goes through the same confirmation and request flow as deleting; only the
        /// dialog texts differ.
        /// </summary>
        public static void StopConference(ConferenceInfo conference)
        {
            DeleteConference(conference, true);
        }

        public static ConferenceParticipantView GetConferenceParticipantView()
        {
            // Returns null when the main window's control for this slot is not a
            // ConferenceParticipantView.
            return App.GetMainWindow().GetControl(ControlInView.ConferenceParticipant) as ConferenceParticipantView;
        }

        private static void SetConferenceForParticipantViews(ConferenceInfo conference)
        {
            // A missing view makes this do nothing, but conference itself must not be null.
            GetConferenceParticipantView()?.SetModel(conference, conference.DetailedConferenceInfo, true);
        }

        public static void AddParticipants(ConferenceInfo conference)
        {
            SetConferenceForParticipantViews(conference);
            // The view is loaded with the conference before the switch is announced, so it opens
            // already showing that conference.
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.ConferenceParticipant));
        }

        /// <summary>
        /// Reads the selections held by the ConferenceParticipantVM singleton and returns when both
        /// the explicit list and the participating phone book entries are empty. Errors are logged,
        /// not thrown.
        /// </summary>
        public static void StartConference(ConferenceInfo conference)
        {
            try
            {
                var participants = ConferenceParticipantVM.Instance.PhoneBookConferenceParticipants.Where(x => x.IsParticipating).ToList();
                if (ConferenceParticipantVM.Instance.ExplicitConferenceParticipants.Count <= 0 && participants.Count <= 0)
                {
                    return;
                }

                var participantNumberCollection = ConferenceParticipantVM.Instance.ExplicitConferenceParticipants.Select(participant => participant.Number).ToList();
                // With no conference, or a private one, an event is raised to start a private
                // conference with these numbers. Otherwise each number is added to the existing
                // conference through its own "add" request.
                if (conference == null || conference.IsPrivate)
                {
                    Biz.Instance.OnStartPrivateConference(new PrivateConferenceMembersEventArgs(participantNumberCollection));
                }
                else
                {
                    AddConferenceParticipants(participantNumberCollection, conference);
                    Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.PrivateConferenceParticipants));
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when starting conference in explicit view");
                Log.Exception(ex);
            }
        }

        public static void AddConferenceParticipants(IEnumerable<string> numbers, ConferenceInfo conference = null)
        {
            foreach (var number in numbers)
            {
                AddConferenceParticipant(number, conference);
            }
        }

        private static void AddConferenceParticipant(PrivateConferenceParticipant participant, ConferenceInfo conference = null)
        {
            AddConferenceParticipant(participant.Number, conference);
        }

        private static void AddConferenceParticipant(string number, ConferenceInfo conference = null)
        {
            SendRequestChangeConference(new RequestChangeConference { method = "add", member = number }, conference);
        }

        private static void DropConferenceParticipant(PrivateConferenceParticipant participant, ConferenceInfo conference = null)
        {
            // Members are dropped by participant ID, written with invariant culture so the number
            // has no culture-specific formatting.
            SendRequestChangeConference(new RequestChangeConference { method = "drop", member = participant.ID.ToString(CultureInfo.InvariantCulture) }, conference);
        }

        public static void ToggleMuteParticipant(PrivateConferenceParticipant participant, ConferenceInfo conference = null)
        {
            // The flag is the opposite of the current state: a MUTED participant gets mute "0",
            // and any other status gets "1".
            SendRequestChangeConference(new RequestChangeConference { method = "mute", member = participant.ID.ToString(CultureInfo.InvariantCulture), mute = participant.Status == ConferenceParticipantStatus.MUTED ? "0" : "1" }, conference);
        }

        /// <summary>
        /// Active statuses (invited through muted) drop the participant, and disconnected ones
        /// or ones the conference failed to reach re-add it. Any other status does nothing.
        /// </summary>
        public static void ToggleParticipantAction(PrivateConferenceParticipant participant, ConferenceInfo conference = null)
        {
            switch (participant.Status)
            {
                case ConferenceParticipantStatus.JOINING:
                case ConferenceParticipantStatus.CONNECTED:
                case ConferenceParticipantStatus.MUTED:
                    DropConferenceParticipant(participant, conference);
                    break;
                case ConferenceParticipantStatus.DISCONNECTED:
                case ConferenceParticipantStatus.FAILEDTOREACH:
                    AddConferenceParticipant(participant, conference);
                    break;
            }
        }

        /// <summary>
        /// Every live change goes through here. With no authenticated channel the request is
        /// silently skipped. A failed acknowledgement or an exception is only logged, never shown
        /// to the user.
        /// </summary>
        private static void SendRequestChangeConference(RequestChangeConference request, ConferenceInfo conference = null)
        {
            try
            {
                if (App.Channel == null || !App.Channel.IsAuthenticated)
                {
                    return;
                }

                // Only a known non-private conference gets its PIN attached; a private or null
                // conference sends the request without one.
                if (conference != null && !conference.IsPrivate)
                {
                    request.pin = conference.PinCode;
                }

                var response = App.Channel.Request(request) as ResponseAcknowledge;
                if (response != null)
                {
                    if (!response.Success.Value)
                    {
                        Log.Error(response.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred while sending request for change conference");
                Log.Error(ex.Message);
            }
        }

        /// <summary>
        /// Being async void, callers cannot observe failures, so every exception is caught and
        /// logged here.
        /// </summary>
        public static async void EditScheduledConference(ConferenceInfo conferenceInfo)
        {
            try
            {
                if (conferenceInfo == null)
                {
                    return;
                }

                // Need to request additional conference data if the user was invited
                // to the meeting by another person
                bool hasAdditionalData = conferenceInfo.DetailedConferenceInfo.VideoConference &&
                                            conferenceInfo.DetailedConferenceInfo.ScheduleId == 0 &&
                                            conferenceInfo.IsWebMeeting;
                // Every conference except a video web meeting with ScheduleId 0 is reloaded
                // through the audio schedule request before the editor opens, including video ones
                // that have a ScheduleId.
                if (!hasAdditionalData)
                    await UpdateScheduledAudioConferenceData(conferenceInfo.DetailedConferenceInfo);

                await CreateConference.Show(conferenceInfo.DetailedConferenceInfo);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Returns null when there is no authenticated channel or the server replies with some
        /// other type.
        /// </summary>
        public static async Task<RequestUpsertScheduledConference> GetConferenceTemplate()
        {
            if (App.Channel == null || !App.Channel.IsAuthenticated)
            {
                return null;
            }

            var template = await App.Channel.RequestAsync(new RequestCreateConferenceScheduleTemplate()) as RequestUpsertScheduledConference;
            return template;
        }

        /// <summary>
        /// Empty when no user profile is loaded, which makes JoinWebMeeting do nothing.
        /// </summary>
        static string WebMeetingUrl
        {
            get
            {
                if (DialPadOperationsVM.Instance.CurrentUserProfileInfo != null)
                {
                    return DialPadOperationsVM.Instance.CurrentUserProfileInfo.WebMeetingUrl;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// The organizer, matched by email ignoring case, joins with the organizer key. Anyone else
        /// joins with the key of their own participant entry. Without a key, nothing is opened, and
        /// errors are logged.
        /// </summary>
        public static void JoinWebMeeting(DetailedConferenceInfoVM conference)
        {
            try
            {
                if (string.IsNullOrEmpty(WebMeetingUrl))
                {
                    return;
                }

                string key = string.Empty;
                if (string.Equals(DialPadOperationsVM.Instance.CurrentUserProfileInfo.Email, conference.OrganizerEmail, StringComparison.OrdinalIgnoreCase))
                {
                    key = conference.WebMeetingState.Organizer.Key;
                }
                else
                {
                    key = conference.WebMeetingState.Participants.Items.FirstOrDefault(
                        p => string.Equals(DialPadOperationsVM.Instance.CurrentUserProfileInfo.Email, p.Email,
                                StringComparison.OrdinalIgnoreCase))?.Key;
                }

                if (string.IsNullOrEmpty(key))
                {
                    return;
                }

                // Only the host of WebMeetingUrl is kept: the link is https, that host, then
                // /join/ and the key. It is handed to Process.Start to be opened.
                Process.Start(new ProcessStartInfo(new Uri($"https://{new Uri(WebMeetingUrl).Host}/join/{key}").AbsoluteUri));
            }
            catch (Exception ex)
            {
                Log.Error("Error joining the web meeting");
                Log.Error(ex.Message);
            }
        }
    }
}
