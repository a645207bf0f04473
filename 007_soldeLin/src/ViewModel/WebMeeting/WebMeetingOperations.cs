/*
 * Creates, reads, changes and disables web meetings through named service requests, and parses the
 * XML replies back into meeting objects. Parameter properties read the IWebMeeting given to the
 * constructor at the moment each request is built, and the parsing methods write back into that
 * same object. ScheduleOrChangeMeeting picks one of two paths. A new conference gets a master key
 * from createmasterKey and is then set up with documents, setparameters and participants; if that
 * setup fails, the new key is disabled. An existing conference is compared with its server copy,
 * updated, and has participants removed or added by difference. Email invites run in the
 * background and their failures are only logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml;
using _soldeLin.AppWindows;
using _soldeLin.Helpers;
using _soldeLin.Helpers.Concurrent;

namespace _soldeLin.ViewModel.WebMeeting
{
    public class WebMeetingOperations
    {
        /// <summary>
        /// Two-way table between the sharing enum and the text the service uses. Outgoing requests
        /// look values up by enum, and parsed replies look them up by text.
        /// </summary>
        private static readonly List<MeetingSharingType> _meetingSharingTypes = new List<MeetingSharingType>
        {
            new MeetingSharingType(WebMeetingSharingType.None, "none"),
            new MeetingSharingType(WebMeetingSharingType.Browser, "browser"),
            new MeetingSharingType(WebMeetingSharingType.Screen, "screen"),
            new MeetingSharingType(WebMeetingSharingType.WhiteBoard, "whiteboard")
        };

        /// <summary>
        /// The meeting being edited. Parameter properties read it, and the parsing and setup
        /// methods write MasterKey, StartDate and the option flags into it.
        /// </summary>
        private readonly IWebMeeting Conference;

        public WebMeetingOperations(IWebMeeting Conference)
        {
            this.Conference = Conference;

            // ServicePointManager is static, so this callback covers every HTTPS request in the
            // process, not just this object's. It accepts a server certificate only when there are
            // no SSL policy errors. Each new instance assigns it again.
            System.Net.ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) =>
            {
                return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
            };
        }

        /// <summary>
        /// Sends the user id under the "email" key, the same key EmailIdParameter uses.
        /// </summary>
        private static IParameter EmailUserIdParameter(string userid)
        {
            return new Parameter("email", userid);
        }

        /// <summary>
        /// The service expects flags as "1" or "0" rather than true or false.
        /// </summary>
        private static IParameter EmailInviteParameter(bool useEmailInvite)
        {
            return new Parameter("sendinvite", useEmailInvite ? "1" : "0");
        }

        /// <summary>
        /// The "startdate" key is used by createmasterKey. The value is fourteen digits (year,
        /// month, day, hour, minute, second) with no separators. Callers pass UTC.
        /// </summary>
        private static IParameter StartDateParameter(DateTime dateTime)
        {
            return new Parameter("startdate", dateTime.ToString("yyyyMMddHHmmss"));
        }
        /// <summary>
        /// Same format as StartDateParameter, but under the "meetingstart" key that setparameters
        /// expects and that ParseMeetingParameters reads back.
        /// </summary>
        private static IParameter MeetingStartDateParameter(DateTime dateTime)
        {
            return new Parameter("meetingstart", dateTime.ToString("yyyyMMddHHmmss"));
        }

        /// <summary>
        /// Duration is sent exactly as the Conference string holds it. The "meetingduration"
        /// variant below carries the same value for setparameters.
        /// </summary>
        private IParameter DurationParameter
        {
            get { return new Parameter("duration", Conference.Duration); }
        }
        private IParameter MeetingDurationParameter
        {
            get { return new Parameter("meetingduration", Conference.Duration); }
        }

        private IParameter TitleParameter
        {
            get { return new Parameter("title", Conference.Name); }
        }

        private IParameter MeetingTitleParameter
        {
            get { return new Parameter("meetingtitle", Conference.Name); }
        }

        private IParameter NotesParameter
        {
            get { return new Parameter("description", Conference.Description); }
        }
        /// <summary>
        /// The language comes from the application's resource settings, not from the meeting.
        /// </summary>
        private IParameter LanguageParameter
        {
            get { return new Parameter("language", ResourceManager.WebMeetingCurrentLanguage); }
        }

        private IParameter NeedAccountParameter
        {
            // Read back by ParseMeetingParameters, which treats only "1" as true.
            get { return new Parameter("needaccount", Conference.NeedAccount ? "1" : "0"); }
        }

        /// <summary>
        /// Builds a letter code from the organizer's startup options. For example, audio on, video
        /// off and text chat on gives "AT", and all three off gives an empty string.
        /// ParseMeetingParameters reverses this with Contains checks, so the letter order does not
        /// matter.
        /// </summary>
        private IParameter OrganizerStartupParameter
        {
            get
            {
                var sb = new StringBuilder();

                if (Conference.OrganizerAudio) sb.Append("A");
                if (Conference.OrganizerVideo) sb.Append("V");
                if (Conference.OrganizerTextChat) sb.Append("T");

                return new Parameter("properties", sb.ToString());
            }
        }

        /// <summary>
        /// Same letter code as the organizer version, sent under "part_properties" for
        /// participants.
        /// </summary>
        private IParameter ParticipantStartupParameter
        {
            get
            {
                var sb = new StringBuilder();

                if (Conference.ParticipantAudio) sb.Append("A");
                if (Conference.ParticipantVideo) sb.Append("V");
                if (Conference.ParticipantTextChat) sb.Append("T");

                return new Parameter("part_properties", sb.ToString());
            }
        }
        /// <summary>
        /// Sends "1" to give participants the host role, otherwise "0".
        /// </summary>
        private IParameter ParticipantStarupHostParameter
        {
            get
            {
                return new Parameter("forcehost", Conference.ParticipantHost ? "1" : "0");
            }
        }

        private IParameter ParticipantStarupControllerParameter
        {
            get
            {
                return new Parameter("forcecontroller", Conference.ParticipantController ? "1" : "0");
            }
        }

        /// <summary>
        /// Maps the current sharing type to its service text, for example WhiteBoard becomes
        /// "whiteboard".
        /// </summary>
        private IParameter MeetingSharingTypeParameter
        {
            get
            {
                var sharingType = _meetingSharingTypes.FirstOrDefault(x => x.SharingType == Conference.CurrentSharingType);
                if (sharingType != null)
                    return new Parameter("sharingtype", sharingType.Value);
                // If the enum value has no entry in the table, a default-constructed Parameter is
                // returned instead of a "sharingtype" pair.
                return new Parameter();
            }
        }

        /// <summary>
        /// Wraps an XML payload under the "request" key.
        /// </summary>
        private static IParameter XmlRequestParameter(string xml)
        {
            return new Parameter("request", xml);
        }

        private static IParameter UserNameParameter(string userName)
        {
            return new Parameter("username", userName);
        }

        /// <summary>
        /// Both createmasterKey and getmeetinglist fill "userid" with the credential user name.
        /// </summary>
        private static IParameter UserIdParameter(string userId)
        {
            return new Parameter("userid", userId);
        }

        private static IParameter EmailIdParameter(string emailId)
        {
            return new Parameter("email", emailId);
        }

        // <summary>
        // The master key of a meeting, the one used to create meeting meeting.
        // </summary>
        private static IParameter MasterKeyParameter(string value)
        {
            return new Parameter("masterkey", value);
        }

        // <summary>
        // A participant key.
        // </summary>
        private static IParameter ParticipantKeyParameter(string value)
        {
            // Sent under "key". DeleteMeeting passes the master key here as well, so the
            // disablekey call targets the meeting's own key.
            return new Parameter("key", value);
        }

        #region [ Response Processing Methods ]
        /// <summary>
        /// Reads each /reply/meeting entry into a WebMeetingInfo, keeping only master key, start,
        /// duration and title. Any other child elements are ignored.
        /// </summary>
        private static IObservableList<IWebMeetingInfo> GetAllMeetingDetails(XmlDocument doc)
        {
            IObservableList<IWebMeetingInfo> meetings = new ObservableList<IWebMeetingInfo>();
            try
            {
                XmlNodeList xmlMeetings = doc.SelectNodes("/reply/meetings/meeting");

                // An empty or missing meetings list gives an empty collection, not null.
                if (xmlMeetings != null && xmlMeetings.Count > 0)
                {
                    foreach (XmlNode xmlMeeting in xmlMeetings)
                    {
                        var meeting = new WebMeetingInfo();
                        // If a meeting has no meetingstart element, its start stays
                        // DateTime.MinValue.
                        DateTime startdate = DateTime.MinValue;
                        foreach (XmlNode childNode in xmlMeeting.ChildNodes)
                        {
                            if (childNode.InnerXml != null)
                            {
                                switch (childNode.Name)
                                {
                                    case "masterkey":
                                        meeting.MasterKey = childNode.InnerText;
                                        break;
                                    case "meetingstart":
                                        // The service sends start times as UTC text, for example a
                                        // value ending in Z. They are converted to local time for
                                        // display.
                                        startdate = Convert.ToDateTime(childNode.InnerText).ToLocalTime();
                                        break;
                                    case "meetingduration":
                                        meeting.Duration = childNode.InnerText;
                                        break;
                                    case "meetingtitle":
                                        meeting.MeetingTitle = childNode.InnerText;
                                        break;
                                }
                            }
                        }

                        // The start date is assigned after all child nodes are read, because
                        // meetingstart can come in any position among them.
                        meeting.StartDate = new DateTimeOffset(startdate);

                        meetings.Add(meeting);
                    }
                }
            }
            catch (Exception ex)
            {
                // On a parse error, meetings added before the failure stay in the returned list,
                // so the caller may get a partial list rather than an error.
                Log.Error("Error occurred when trying to get all meeting details");
                Log.Exception(ex);
            }
            return meetings;
        }

        /// <summary>
        /// First request when scheduling. It creates the meeting and its reply carries the new
        /// master key. StartDate must have a value. DateTimeOffset.DateTime drops the offset, and
        /// ToUniversalTime then treats the result as local time.
        /// </summary>
        private Response CreateMainMeetingRequest()
        {
            return WebMeetingApi.ProcessWebRequest("createmasterKey",
                                                     WebMeetingApi.NORMAL_TIMEOUT,
                                                     StartDateParameter(Conference.StartDate.Value.DateTime.ToUniversalTime()),
                                                     UserNameParameter(WebMeetingCredentials.UserName),
                                                     UserIdParameter(WebMeetingCredentials.UserName),
                                                     new Parameter("webrtc", Conference.Type == WebMeetingType.WebRTC ? 1 : 0),
                                                     DurationParameter,
                                                     TitleParameter,
                                                     LanguageParameter);
        }

        /// <summary>
        /// Sends every editable option for the meeting named by masterKey. Both SetupMeeting and
        /// ChangeExistingMeetingDetails use it, so a new option needs a parameter here and a case
        /// in ParseMeetingParameters to round-trip.
        /// </summary>
        private Response SetAdvancedParameters(string masterKey)
        {
            return WebMeetingApi.ProcessWebRequest("setparameters",
                                                     WebMeetingApi.NORMAL_TIMEOUT,
                                                     MasterKeyParameter(masterKey),
                                                     MeetingStartDateParameter(Conference.StartDate.Value.DateTime.ToUniversalTime()),
                                                     new Parameter("activedocument", Conference.ActiveDocument),
                                                     MeetingDurationParameter,
                                                     MeetingTitleParameter,
                                                     NotesParameter,
                                                     LanguageParameter,
                                                     NeedAccountParameter,
                                                     OrganizerStartupParameter,
                                                     ParticipantStartupParameter,
                                                     ParticipantStarupHostParameter,
                                                     ParticipantStarupControllerParameter,
                                                     MeetingSharingTypeParameter);
        }

        /// <summary>
        /// Wraps SetAdvancedParameters with logging. It returns the service response unchanged, or
        /// a failure with a localized message when the key is empty.
        /// </summary>
        private Response ChangeExistingMeetingDetails(string masterKey)
        {
            Response response = null;

            // With an empty key no request is sent.
            if (!string.IsNullOrEmpty(masterKey))
            {
                Response setParamsResponse = SetAdvancedParameters(masterKey);

                if (setParamsResponse.Success)
                {
                    Log.Info("Changing existing meeting details was successful for master key : " + masterKey);
                }
                else
                {
                    Log.Info("Changing existing meeting details was not successful for master key : " + masterKey + ".Error description :" + setParamsResponse.Message);
                }

                return setParamsResponse;
            }
            else
            {
                response = new Response();
                response.Success = false;
                response.Message = Application.Current.TryFindResource("WebMeeting_ExistingMeeting_EmptyMasterKey").ToString();
                Log.Info("Changing existing meeting details was not successful because of empty master key");
                return response;
            }
        }

        /// <summary>
        /// Converts hundredths of an hour to minutes with integer division. For example, 150 gives
        /// 150 * 60 / 100 = 90, and 25 gives 15. Results are truncated, so 1 gives 0.
        /// </summary>
        private static int HourPartsToMinutes(int hourparts)
        {
            return hourparts * 60 / 100;
        }

        /// <summary>
        /// Setting the meeting options and advanced options like type of participants, sharing type, 
        /// documents to be added, controller/host etc
        /// </summary>
        private static void ParseMeetingParameters(IWebMeeting Conference, XmlDocument doc)
        {
            // Writes each known element of /reply/parameters into the given meeting. Elements it
            // does not recognize are skipped.
            try
            {
                // If the reply has no parameters element, node is null and the loop throws. The
                // catch below logs it, and Conference keeps its previous values.
                var node = doc.SelectSingleNode("/reply/parameters");
                var startDate = DateTime.MinValue;
                foreach (XmlNode chldnode in node.ChildNodes)
                {
                    if (chldnode.InnerText != null)
                    {
                        switch (chldnode.Name)
                        {
                            case "meetingstart":
                                startDate = Convert.ToDateTime(chldnode.InnerText).ToLocalTime();
                                break;
                            case "activedocument":
                                Conference.ActiveDocument = chldnode.InnerText;
                                break;
                            case "meetingduration":
                                Conference.Duration = chldnode.InnerText;
                                break;
                            case "meetingtitle":
                                Conference.Name = chldnode.InnerText;
                                break;
                            case "description":
                                Conference.Description = chldnode.InnerText;
                                break;
                            case "needaccount":
                                // Only the exact text "1" counts as true; anything else, including
                                // "true", sets false.
                                Conference.NeedAccount = chldnode.InnerText == "1";
                                break;
                            case "properties":
                                // Reverses the letter code built by OrganizerStartupParameter, so
                                // "AT" turns audio and text chat on and video off.
                                Conference.OrganizerAudio = chldnode.InnerText.Contains("A");
                                Conference.OrganizerVideo = chldnode.InnerText.Contains("V");
                                Conference.OrganizerTextChat = chldnode.InnerText.Contains("T");
                                break;
                            case "part_properties":
                                Conference.ParticipantAudio = chldnode.InnerText.Contains("A");
                                Conference.ParticipantVideo = chldnode.InnerText.Contains("V");
                                Conference.ParticipantTextChat = chldnode.InnerText.Contains("T");
                                break;
                            case "forcehost":
                                Conference.ParticipantHost = chldnode.InnerText == "1";
                                break;
                            case "forcecontroller":
                                Conference.ParticipantController = chldnode.InnerText == "1";
                                break;
                            case "sharingtype":
                                // Text that is not in the sharing table falls back to None instead
                                // of failing.
                                var sharingType = _meetingSharingTypes.FirstOrDefault(x => x.Value == chldnode.InnerText);
                                Conference.CurrentSharingType = sharingType != null ? sharingType.SharingType : WebMeetingSharingType.None;
                                break;
                            case "webrtc":
                                // Any value other than "1" is treated as the meeting client.
                                Conference.Type = chldnode.InnerText == "1" ? WebMeetingType.WebRTC : WebMeetingType.WebMeetingClient;
                                break;
                            case "openlinkurl":
                                Conference.OpenLinkUrl = chldnode.InnerText;
                                break;
                        }
                    }
                }

                // Set after the loop so the start date is assigned once. When meetingstart is
                // absent it becomes DateTime.MinValue.
                Conference.StartDate = new DateTimeOffset(startDate);
            }
            catch (Exception ex)
            {
                // Fields assigned before an exception keep their new values, because nothing is
                // rolled back.
                Log.Error("Error occurred when trying to set advanced meeting parameters. Source xml: " + doc.ToString());
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Callback for the background invite request. It logs a failed request once, or logs each
        /// invite entry whose result is not 1 together with its email and key. Nothing is reported
        /// back to the user.
        /// </summary>
        private static void ProcessEmailInviteResponse(Response response)
        {
            try
            {
                if (!response.Success)
                {
                    Log.Error("Error sending email invites {0}", response.Message);
                    return;
                }
                var invites = response.Value.SelectNodes("/reply/invite");
                if (invites != null && invites.Count > 0)
                {
                    foreach (XmlNode inviteResponse in invites)
                    {
                        // A missing result, email or key element, or a result that is not a
                        // number, throws. The catch below logs it and stops processing the
                        // remaining invites.
                        var result = int.Parse(inviteResponse.SelectSingleNode("result").InnerText);
                        if (result != 1)
                        {
                            var email = inviteResponse.SelectSingleNode("email").InnerText;
                            var key = inviteResponse.SelectSingleNode("key").InnerText;
                            Log.Error("Error sending email invite to {0} for user key {1}", email, key);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when trying to parse email invite responce");
                Log.Exception(ex);
            }
        }


        /// <summary>
        /// Returns before the request completes. The reply is handled later by
        /// ProcessEmailInviteResponse, using the separate email invite timeout.
        /// </summary>
        private static void SendEmailInvite(params IParameter[] otherParameters)
        {
            WebMeetingApi.ProcessWebRequestInBackGroundWorker(new WebMeetingRequestParameters("sendmeetinginvite", WebMeetingApi.EMAIL_INVITE_TIMEOUT, otherParameters.ToList()), ProcessEmailInviteResponse);
        }

        /// <summary>
        /// With only the master key, the request names the whole meeting rather than individual
        /// participant keys.
        /// </summary>
        public static void SendEmailInviteToAll(string masterkey)
        {
            SendEmailInvite(MasterKeyParameter(masterkey));
        }

        #endregion

        /// <summary>
        /// Loads a listed meeting into Conference: its master key, documents, parameters and users.
        /// busyIndicator is not used here.
        /// </summary>
        public Response SetMeetingDetails(object meetingInfo, IBusyIndicator busyIndicator)
        {
            IWebMeetingInfo meeting = meetingInfo as IWebMeetingInfo;
            if (meeting != null)
            {
                string masterKey = meeting.MasterKey;
                // The master key is assigned before validation, so it stays set even when the
                // invalid response is returned below.
                Conference.MasterKey = masterKey;

                var xmlData = new XmlData(MasterKeyParameter(masterKey));

                // On invalid data the method returns before any documents, parameters or users are
                // changed.
                if (!xmlData.IsValid)
                    return xmlData.GetInvalidResponse();

                // Order of assignment: documents, then parameters, then users.
                // ParseMeetingParameters swallows its own errors, so users are still assigned
                // after a parameter parse failure.
                Conference.Documents = DocumentOperations.ParseDocuments(xmlData.Documents);
                ParseMeetingParameters(Conference, xmlData.Parameters);
                ParticipantOperations.AssignMeetingUsers(Conference, xmlData.Users);

                return new Response()
                {
                    Success = true
                };
            }
            else
            {
                // Returned when the argument is not an IWebMeetingInfo, including when it is null.
                return new Response()
                {
                    Success = false,
                    Message = Application.Current.TryFindResource("WebMeeting_EmptyInfo").ToString()
                };
            }
        }

        /// <summary>
        /// Groups participants by EqualityKey over their email. If any group has more than one
        /// member, a message shows the email of the first duplicate group and the method returns
        /// false. For example, two participants sharing one address produce one group of two, so
        /// the result is false.
        /// </summary>
        public static bool ValidateUniqueEmailParticipants(IList<IWebMeetingParticipantInfo> allParticipants)
        {
            //check in ALL participants to avoid clicking OK without saving any changes
            var duplicates = allParticipants
                .GroupBy(i => new EqualityKey<string>(i.Email))
                .Where(g => g.Count() > 1)
                .Select(g => g.First())
                .ToList();
            if (duplicates != null && duplicates.Count() > 0)
            {
                new MessageWindow(
                        Application.Current.TryFindResource("MainTitle").ToString(),
                        string.Format(Application.Current.TryFindResource("WebMeeting_Duplicate_Email_Error_Message")
                                        .ToString(), duplicates[0].Email),
                        Application.Current.MainWindow,
                        false).Show();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Change test for scheduling details. It compares only start date, duration, name and
        /// description, so a change to other options alone counts as unchanged here.
        /// </summary>
        private static bool WebMeetingEqual(IWebMeeting a, IWebMeeting b)
        {
            return (
                    a.StartDate == b.StartDate &&
                    a.Duration == b.Duration &&
                    a.Name == b.Name &&
                    a.Description == b.Description);
        }

        /// <summary>
        /// Calls getparameters for the meeting's master key and writes the reply into that same
        /// meeting. A failed request is returned as is, and the meeting is left untouched.
        /// </summary>
        public static Response GetMeetingParameters(IWebMeeting meeting)
        {
            IParameter masterKeyParameter = MasterKeyParameter(meeting.MasterKey);

            Response getParamsResponse = WebMeetingApi.ProcessWebRequest("getparameters", WebMeetingApi.NORMAL_TIMEOUT, masterKeyParameter);

            if (!getParamsResponse.Success)
                return getParamsResponse;

            ParseMeetingParameters(meeting, getParamsResponse.Value);
            return new Response { Success = true };
        }

        /// <summary>
        /// Brings the server in line with Conference and the given participant list. It fetches the
        /// server's current settings and participants, sends the new settings, removes participants
        /// no longer listed, adds new ones, and then sends invites. Each failing step returns its
        /// response at once, so the steps already done stay applied.
        /// </summary>
        private Response ChangeExistingMeeting(string masterKey, IList<IWebMeetingParticipantInfo> participants)
        {
            Response response = null;
            //Call setparameters once again with a valid master key and check the response.
            if (!string.IsNullOrEmpty(masterKey))
            {
                // Holds the server's copy so it can be compared with the edited Conference. Only
                // MasterKey is needed before GetMeetingParameters fills the rest.
                WebMeeting existingMeeting = new WebMeeting() { MasterKey = masterKey };

                var masterKeyParameter = MasterKeyParameter(masterKey);
                Response getParamsResponse = GetMeetingParameters(existingMeeting);

                if (!getParamsResponse.Success)
                    return getParamsResponse;

                Response participantsResponse = WebMeetingApi.ProcessWebRequest("retrieveparticipants", WebMeetingApi.NORMAL_TIMEOUT, masterKeyParameter);

                if (!participantsResponse.Success)
                    return participantsResponse;

                var existingMeetingParticipants = ParticipantOperations.ParseParticipants(participantsResponse.Value);

                // Computed before setparameters runs. The server copy was fetched earlier, so it
                // still reflects the old values.
                bool somethingElsehasChanged = !WebMeetingEqual(Conference, existingMeeting);

                // The settings are sent before participants are changed. If this fails, no
                // participant is deleted or added.
                response = ChangeExistingMeetingDetails(masterKey);

                if (!response.Success)
                    return response;

                // A server participant is removed when the comparer finds no match in the new
                // list. The entry whose key equals the master key is always kept.
                List<IWebMeetingParticipantInfo> participantsToDelete = existingMeetingParticipants
                                                            .Where(x => !participants.Contains(x, new WebMeetingParticipantInfoComparer()))
                                                            .Where(x => x.ParticipantKey != masterKey)
                                                            .ToList();

                if (participantsToDelete.Count > 0)
                {
                    response = ParticipantOperations.DeleteParticipants(masterKey, participantsToDelete);

                    if (!response.Success)
                        return response;
                }


                // Candidates for adding are participants the comparer finds no match for on the
                // server, excluding the organizer as decided by NotOrganizerByEmail.
                var participantsToAdd = participants
                                    .Where(x => !existingMeetingParticipants.Contains(x, new WebMeetingParticipantInfoComparer()))
                                    .Where(ParticipantOperations.NotOrganizerByEmail)
                                    .ToList();

                var newParticipants = new List<IWebMeetingParticipantInfo>();

                if (participantsToAdd.Count > 0)
                {


                    Response addParticipantsResult = new ParticipantOperations().AddParticipants(masterKey, participantsToAdd);
                    
                    if (!addParticipantsResult.Success)
                        return addParticipantsResult;

                    newParticipants = ParticipantOperations.ParseParticipants(addParticipantsResult.Value).ToList();
                }

                // A change to the compared details re-invites everyone through the master key.
                // Otherwise only the newly added participants are invited, by their keys. With
                // neither, no invite is sent.
                if (somethingElsehasChanged)
                {
                    SendEmailInvite(masterKeyParameter);
                }
                else if (newParticipants.Count > 0)
                {
                    //if settings where not changed but new participants were added - send email invite
                    //as addparticipants does not send it
                    SendEmailInvite(ParticipantOperations.ParticipantsToParticipantKey(newParticipants));
                }

                return new Response()
                {
                    Success = true
                };
            }
            else
            {
                response = new Response();
                response.Message = Application.Current.TryFindResource("WebMeeting_ExistingMeeting_EmptyMasterKey").ToString();
                response.Success = false;
                Log.Info("Existing meeting details not changed successfully since master key is empty");
                return response;
            }
        }

        //Set up the meeting with the master key returned by 
        //createmasterkey web meeting action (CreateMainMeetingRequest)
        //Upload documents, set the meeting parameters, add participants with addparticipants action
        //Send email invite in the background and respond with success
        private Response SetupMeeting(IList<IWebMeetingParticipantInfo> participants, IBusyIndicator busyIndicator)
        {
            // Runs after ScheduleMeeting has stored the new master key in Conference. Steps go in
            // order (documents, parameters, participants, invite), and the first failure is
            // returned.
            var masterKey = Conference.MasterKey;
            var masterKeyParameter = MasterKeyParameter(masterKey);
            
            // Upload is skipped when there are no documents.
            if (Conference.Documents.Count > 0)
            {
                Response uploadDocumentResponse = new DocumentOperations(Conference).UploadDocumentAndRefreshList(Conference.Documents, busyIndicator);

                if (!uploadDocumentResponse.Success)
                    return uploadDocumentResponse;
            }

            // The parameters are sent after the upload, which may refresh the Conference document
            // list first.
            Response setParamsResponse = SetAdvancedParameters(masterKey);

            if (!setParamsResponse.Success)
                return setParamsResponse;

            // All given participants are added; none is filtered out the way ChangeExistingMeeting
            // filters the organizer.
            Response addParticipantsResponse = new ParticipantOperations().AddParticipants(masterKey, participants);

            if (!addParticipantsResponse.Success)
                return addParticipantsResponse;

            //Errors handled by the processing function
            SendEmailInvite(masterKeyParameter);

            return new Response()
            {
                Success = true
            };
        }

        /// <summary>
        /// Creates the meeting and then sets it up. If setup fails or throws, the new key is
        /// disabled on the server through DeleteMeeting, and the setup failure is returned.
        /// </summary>
        private Response ScheduleMeeting(IList<IWebMeetingParticipantInfo> participants, IBusyIndicator busyIndicator)
        {
            Response response = CreateMainMeetingRequest();

            if (response.Success)
            {
                // When the reply has no master key, setup is skipped and the successful create
                // response is returned as is.
                var masterKey = XmlHelper.GetSingleNodeValue(response.Value, "masterkey");
                if (!string.IsNullOrEmpty(masterKey))
                {
                    Response newMeetingCreateProcessResult = null;

                    try 
                    {
                        // Must be stored before SetupMeeting, which reads the key from Conference.
                        Conference.MasterKey = masterKey;
                        newMeetingCreateProcessResult = SetupMeeting(participants, busyIndicator);
                    } catch (Exception ex) {
                        // After an exception the key is cleared so Conference does not point at a
                        // meeting about to be disabled. The exception text becomes the failure
                        // message.
                        Conference.MasterKey = string.Empty;
                        newMeetingCreateProcessResult = new Response()
                        {
                            Success = false,
                            Message = ex.Message
                        };
                    }

                    // A response returned by SetupMeeting without an exception also triggers the
                    // disable. In that case Conference.MasterKey keeps the disabled key.
                    if (!newMeetingCreateProcessResult.Success)
                    {
                        DeleteMeeting(masterKey);
                        return newMeetingCreateProcessResult;
                    }
                }
            }

            // On success this is the createmasterKey response, not the setup result.
            return response;
        }

        // <summary>
        // Return the list of meetings associated with a user, identified by his username.
        // Use returned master key, https://server/webmeeting/?masterkey=masterkey to join
        // a conference yourself, [server] being the full server name, without a trailing slash
        // and [masterkey] being the master key returned by by createmasterkey
        // The returned XML of a successful request looks like:
        //  <reply>
        //      <meetings>
        //                  <meeting>
        //                          <masterkey>345078598434df9v89g0snx08ba581d1babd2332332031e44c734d31fx71be293</masterkey>
        //                          <meetingstart>2012-11-02T05:00:00Z</meetingstart>
        //                          <meetingduration>01:00:00</meetingduration>
        //                          <meetingtitle>test</meetingtitle>
        //                  </meeting>
        //     </meetings>
        //     <result>1</result>
        //  </reply>
        // </summary>
        public static Response GetAllMeetings(object argument, IBusyIndicator busyIndicator)
        {
            // The meetings are looked up by the credential user name sent as userid. Neither
            // argument is used.
            Response webResponse = WebMeetingApi.ProcessWebRequest("getmeetinglist",
                                                                    WebMeetingApi.NORMAL_TIMEOUT,
                                                                    new Parameter("userid", WebMeetingCredentials.UserName));

            if (webResponse.Success)
            {
                IObservableList<IWebMeetingInfo> meetings = GetAllMeetingDetails(webResponse.Value);

                // Attached only on success, so on failure WebMeetings is left as the response has
                // it.
                webResponse.WebMeetings = meetings;
            }

            return webResponse;
        }

        // <summary>
        // This service disables a specific key.
        // 
        // If response is 1 then success, otherwise error. A typical reply:
        //  <reply>
        //      <result>1</result>
        //  </reply>
        // </summary>
        public static Response DeleteMeeting(string masterKey)
        {
            // No request is sent for an empty key; a localized failure is returned instead.
            if (!string.IsNullOrEmpty(masterKey))
            {
                return WebMeetingApi.ProcessWebRequest("disablekey",
                                                         WebMeetingApi.NORMAL_TIMEOUT,
                                                         MasterKeyParameter(masterKey),
                                                         ParticipantKeyParameter(masterKey));
            }
            else
            {
                return new Response()
                {
                    Success = false,
                    Message = Application.Current.TryFindResource("WebMeeting_Delete_EmptyMasterKey").ToString()
                };
            }
        }

        /// <summary>
        /// Participants are always taken from Conference.ExplicitConferenceParticipants, not from
        /// the allParticipants argument.
        /// </summary>
        public Response ScheduleOrChangeMeeting(object allParticipants, IBusyIndicator busyIndicator)
        {
            // IsNew decides the path: a new meeting gets a new master key, while an existing one
            // is changed in place under its current key.
            if (Conference.IsNew)
            {
                return ScheduleMeeting(Conference.ExplicitConferenceParticipants, busyIndicator);
            }
            else
            {
                return ChangeExistingMeeting(Conference.MasterKey, Conference.ExplicitConferenceParticipants);
            }
        }
    }
}
