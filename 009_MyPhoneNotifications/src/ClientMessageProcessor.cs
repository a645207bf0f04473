/*
 * Builds, at construction, a two-way mapping between numeric message ids and the payload types
 * carried inside a GenericMessage envelope. For every id, intToMessages gets a lambda that reads
 * one property out of a GenericMessage. serializers gets a lambda, keyed by the payload's type,
 * that wraps a payload into a new GenericMessage with that same id and that same property set.
 * Both tables are inherited from BaseMessageProcessor and are only filled here. Ids 100 to 192
 * hold client requests and ids 200 to 239 hold server replies and notifications, with a few
 * numbers inside those ranges left unassigned.
 */
namespace MyPhone.Notifications
{
    /// <summary>
    /// Declares no fields or methods beyond its constructor, so all of its behaviour lies in the
    /// entries that constructor writes into the inherited intToMessages and serializers tables.
    /// </summary>
    public class ClientMessageProcessor : BaseMessageProcessor

    {
        /// <summary>
        /// Runs one pair of assignments per message: first the id-to-extractor entry, then the
        /// type-to-wrapper entry with the same id. The pairs do not depend on each other, so their
        /// order does not matter as long as no id and no type is written twice; as written, each id
        /// and each type key appears once. Nothing here checks that the two halves of a pair agree,
        /// so whoever edits one line must edit its partner to match.
        /// </summary>
        public ClientMessageProcessor()

        {
            // Round trip for id 100: serializers[typeof(Login)] applied to a Login object builds a
            // GenericMessage with MessageId 100 and LoginRequest holding that object.
            // intToMessages[100] applied to that message reads LoginRequest back and returns the
            // same Login reference. Every other pair below has this same shape.
            intToMessages[100] = x => x.LoginRequest;
            // The cast to Login matches the key this wrapper is stored under, so a Login passed in
            // casts without error, while any other type handed to this wrapper throws
            // InvalidCastException at the cast. The object initializer sets only MessageId and
            // LoginRequest and leaves every other property of the new envelope at its default.
            serializers[typeof(Login)] = x => new GenericMessage { MessageId = 100, LoginRequest = (Login)x };
            // Logout and Login are separate types with separate ids, 101 and 100. Each is looked
            // up under its own key and wrapped into its own property, LogoutRequest rather than
            // LoginRequest.
            intToMessages[101] = x => x.LogoutRequest;
            serializers[typeof(Logout)] = x => new GenericMessage { MessageId = 101, LogoutRequest = (Logout)x };
            intToMessages[102] = x => x.GetMyInfo;
            serializers[typeof(RequestMyInfo)] = x => new GenericMessage { MessageId = 102, GetMyInfo = (RequestMyInfo)x };
            intToMessages[103] = x => x.ChangeStatus;
            serializers[typeof(RequestChangeStatus)] = x => new GenericMessage { MessageId = 103, ChangeStatus = (RequestChangeStatus)x };
            intToMessages[104] = x => x.LookupContact;
            serializers[typeof(RequestLookupContact)] = x => new GenericMessage { MessageId = 104, LookupContact = (RequestLookupContact)x };
            intToMessages[105] = x => x.GetFile;
            serializers[typeof(RequestGetFile)] = x => new GenericMessage { MessageId = 105, GetFile = (RequestGetFile)x };
            // Call history and its count are two separate requests, 106 and 107, each with its own
            // type and property. Their server-side types, ResponseCallHistory and
            // ResponseCallHistoryCount, are registered further down under 204 and 205.
            intToMessages[106] = x => x.GetCallHistory;
            serializers[typeof(RequestCallHistory)] = x => new GenericMessage { MessageId = 106, GetCallHistory = (RequestCallHistory)x };
            intToMessages[107] = x => x.GetCallHistoryCount;
            serializers[typeof(RequestCallHistoryCount)] = x => new GenericMessage { MessageId = 107, GetCallHistoryCount = (RequestCallHistoryCount)x };
            intToMessages[108] = x => x.UpdateFwdProfiles;
            serializers[typeof(RequestUpdateFwdProfile)] = x => new GenericMessage { MessageId = 108, UpdateFwdProfiles = (RequestUpdateFwdProfile)x };
            intToMessages[109] = x => x.GetExtensions;
            serializers[typeof(RequestGetExtensions)] = x => new GenericMessage { MessageId = 109, GetExtensions = (RequestGetExtensions)x };
            intToMessages[110] = x => x.SendChatMessage;
            serializers[typeof(RequestSendChatMessage)] = x => new GenericMessage { MessageId = 110, SendChatMessage = (RequestSendChatMessage)x };
            intToMessages[111] = x => x.GetMyMessages;
            serializers[typeof(RequestGetMyMessages)] = x => new GenericMessage { MessageId = 111, GetMyMessages = (RequestGetMyMessages)x };
            // Property names and type names need not match: id 112 reads MessagesReceived, while
            // its wrapper is keyed by RequestSetChatReceived. The only link between them is what
            // these two lines write, so renaming either side means changing this pair.
            intToMessages[112] = x => x.MessagesReceived;
            serializers[typeof(RequestSetChatReceived)] = x => new GenericMessage { MessageId = 112, MessagesReceived = (RequestSetChatReceived)x };
            intToMessages[113] = x => x.PutFile;
            serializers[typeof(RequestPutFile)] = x => new GenericMessage { MessageId = 113, PutFile = (RequestPutFile)x };
            intToMessages[114] = x => x.SetVMRead;
            serializers[typeof(RequestSetVoiceMailHeard)] = x => new GenericMessage { MessageId = 114, SetVMRead = (RequestSetVoiceMailHeard)x };
            // Each of the call-control ids 115 to 119 has its own type and its own property, so
            // the wrapper for one of them never fills another's property.
            intToMessages[115] = x => x.DropCall;
            serializers[typeof(RequestDropCall)] = x => new GenericMessage { MessageId = 115, DropCall = (RequestDropCall)x };
            intToMessages[116] = x => x.DivertCall;
            serializers[typeof(RequestDivertCall)] = x => new GenericMessage { MessageId = 116, DivertCall = (RequestDivertCall)x };
            intToMessages[117] = x => x.PickupCall;
            serializers[typeof(RequestPickupCall)] = x => new GenericMessage { MessageId = 117, PickupCall = (RequestPickupCall)x };
            intToMessages[118] = x => x.TransferCall;
            serializers[typeof(RequestTransferCall)] = x => new GenericMessage { MessageId = 118, TransferCall = (RequestTransferCall)x };
            intToMessages[119] = x => x.MakeCall;
            serializers[typeof(RequestMakeCall)] = x => new GenericMessage { MessageId = 119, MakeCall = (RequestMakeCall)x };
            intToMessages[120] = x => x.UpdateContact;
            serializers[typeof(RequestUpdateContact)] = x => new GenericMessage { MessageId = 120, UpdateContact = (RequestUpdateContact)x };
            intToMessages[121] = x => x.ChangeConference;
            serializers[typeof(RequestChangeConference)] = x => new GenericMessage { MessageId = 121, ChangeConference = (RequestChangeConference)x };
            intToMessages[122] = x => x.GetSystemParameters;
            serializers[typeof(RequestGetSystemParameters)] = x => new GenericMessage { MessageId = 122, GetSystemParameters = (RequestGetSystemParameters)x };
            intToMessages[123] = x => x.BargeInCall;
            serializers[typeof(RequestBargeInCall)] = x => new GenericMessage { MessageId = 123, BargeInCall = (RequestBargeInCall)x };
            // Id 124 pairs RequestConnectionAccessRights with the GetAccessRights property. The
            // matching ResponseConnectionAccessRights is registered further down under id 214,
            // with the differently named ConnectionCapabilityMask property.
            intToMessages[124] = x => x.GetAccessRights;
            serializers[typeof(RequestConnectionAccessRights)] = x => new GenericMessage { MessageId = 124, GetAccessRights = (RequestConnectionAccessRights)x };
            intToMessages[125] = x => x.ResetMyMissedCalls;
            serializers[typeof(RequestResetMyMissedCalls)] = x => new GenericMessage { MessageId = 125, ResetMyMissedCalls = (RequestResetMyMissedCalls)x };

            // Blank lines between pairs only group the code for the reader; the ids keep counting
            // up without a break from 125 to 126.
            intToMessages[126] = x => x.DeleteVM;
            serializers[typeof(RequestDeleteVoiceMail)] = x => new GenericMessage { MessageId = 126, DeleteVM = (RequestDeleteVoiceMail)x };
            intToMessages[127] = x => x.PlayVM;
            serializers[typeof(RequestPlayVoiceMail)] = x => new GenericMessage { MessageId = 127, PlayVM = (RequestPlayVoiceMail)x };

            intToMessages[128] = x => x.GetFolderRequest;
            serializers[typeof(RequestGetFolder)] = x => new GenericMessage { MessageId = 128, GetFolderRequest = (RequestGetFolder)x };

            intToMessages[129] = x => x.DeleteFile;
            serializers[typeof(RequestDeleteFile)] = x => new GenericMessage { MessageId = 129, DeleteFile = (RequestDeleteFile)x };
            intToMessages[130] = x => x.PlayRec;
            serializers[typeof(RequestPlayRecording)] = x => new GenericMessage { MessageId = 130, PlayRec = (RequestPlayRecording)x };

            // Server time is requested under 131 with RequestServerTime, and ResponseServerTime is
            // registered separately under 218, following the same split between the client and
            // server ranges used throughout.
            intToMessages[131] = x => x.ServerTimeRequest;
            serializers[typeof(RequestServerTime)] = x => new GenericMessage { MessageId = 131, ServerTimeRequest = (RequestServerTime)x };

            intToMessages[132] = x => x.SetQueueStatus;
            serializers[typeof(RequestSetQueueStatus)] = x => new GenericMessage { MessageId = 132, SetQueueStatus = (RequestSetQueueStatus)x };

            // Id 133 is keyed by RequestUpsertScheduledConference but reads and writes the
            // ScheduleConferenceRequest property, so a search by either name finds only one side
            // of this mapping.
            intToMessages[133] = x => x.ScheduleConferenceRequest;
            serializers[typeof(RequestUpsertScheduledConference)] = x => new GenericMessage { MessageId = 133, ScheduleConferenceRequest = (RequestUpsertScheduledConference)x };


            intToMessages[134] = x => x.GetSchedule;
            serializers[typeof(RequestGetConferenceSchedule)] = x => new GenericMessage { MessageId = 134, GetSchedule = (RequestGetConferenceSchedule)x };


            intToMessages[135] = x => x.CreateConferenceScheduleTemplate;
            serializers[typeof(RequestCreateConferenceScheduleTemplate)] = x => new GenericMessage { MessageId = 135, CreateConferenceScheduleTemplate = (RequestCreateConferenceScheduleTemplate)x };


            intToMessages[136] = x => x.JoinCallParticipantsToConference;
            serializers[typeof(RequestJoinCallParticipantsToConference)] = x => new GenericMessage { MessageId = 136, JoinCallParticipantsToConference = (RequestJoinCallParticipantsToConference)x };


            intToMessages[137] = x => x.RecordCall;
            serializers[typeof(RequestRecordCall)] = x => new GenericMessage { MessageId = 137, RecordCall = (RequestRecordCall)x };
 

            intToMessages[138] = x => x.GetMyChatParties;
            serializers[typeof(RequestMyChatParties)] = x => new GenericMessage { MessageId = 138, GetMyChatParties = (RequestMyChatParties)x };
            intToMessages[139] = x => x.DeleteChat;
            serializers[typeof(RequestDeleteChat)] = x => new GenericMessage { MessageId = 139, DeleteChat = (RequestDeleteChat)x };
            intToMessages[140] = x => x.GetMyRights;
            serializers[typeof(RequestGetMyRights)] = x => new GenericMessage { MessageId = 140, GetMyRights = (RequestGetMyRights)x };

            intToMessages[141] = x => x.GetGreetings;
            serializers[typeof(RequestGetGreetings)] = x => new GenericMessage { MessageId = 141, GetGreetings = (RequestGetGreetings)x };
      
            intToMessages[142] = x => x.SetGreetings;
            serializers[typeof(RequestSetGreetings)] = x => new GenericMessage { MessageId = 142, SetGreetings = (RequestSetGreetings)x };
            
            intToMessages[143] = x => x.PlayVMGreetingOnPhone;
            serializers[typeof(RequestPlayVMGreetingOnPhone)] = x => new GenericMessage { MessageId = 143, PlayVMGreetingOnPhone = (RequestPlayVMGreetingOnPhone)x };
            
            intToMessages[144] = x => x.RecordVMGreetingFromPhone;
            serializers[typeof(RequestRecordVMGreetingFromPhone)] = x => new GenericMessage { MessageId = 144, RecordVMGreetingFromPhone = (RequestRecordVMGreetingFromPhone)x };


            intToMessages[145] = x => x.GetQueueCalls;
            serializers[typeof(RequestQueueCalls)] = x => new GenericMessage { MessageId = 145, GetQueueCalls = (RequestQueueCalls)x };

            intToMessages[146] = x => x.GetQueueCallsCount;
            serializers[typeof(RequestQueueCallsCount)] = x => new GenericMessage { MessageId = 146, GetQueueCallsCount = (RequestQueueCallsCount)x };
            intToMessages[147] = x => x.SetQueueCallData;
            serializers[typeof(RequestSetQueueCallData)] = x => new GenericMessage { MessageId = 147, SetQueueCallData = (RequestSetQueueCallData)x };
            intToMessages[148] = x => x.DeleteCallHistory;
            serializers[typeof(RequestDeleteCallHistory)] = x => new GenericMessage { MessageId = 148, DeleteCallHistory = (RequestDeleteCallHistory)x };
            // RequestSetQueueCallDataBulk under 149 is a different type from
            // RequestSetQueueCallData under 147, so the single and bulk forms get different ids
            // and fill different properties.
            intToMessages[149] = x => x.SetQueueCallDataBulk;
            serializers[typeof(RequestSetQueueCallDataBulk)] = x => new GenericMessage { MessageId = 149, SetQueueCallDataBulk = (RequestSetQueueCallDataBulk)x };

            intToMessages[150] = x => x.UpdateWebRtcInboundRules;
            serializers[typeof(RequestUpdateWebRtcInboundRules)] = x => new GenericMessage { MessageId = 150, UpdateWebRtcInboundRules = (RequestUpdateWebRtcInboundRules)x };

            intToMessages[151] = x => x.SendWelcomeEmail;
            serializers[typeof(RequestWelcomeEmail)] = x => new GenericMessage { MessageId = 151, SendWelcomeEmail = (RequestWelcomeEmail)x };

            intToMessages[152] = x => x.ConvertToAutoAnswer;
            serializers[typeof(RequestAutoAnswerConnection)] = x => new GenericMessage { MessageId = 152, ConvertToAutoAnswer = (RequestAutoAnswerConnection)x };

            // Unlike its neighbours, id 153 is keyed by WebMeetingState rather than by a Request
            // type. serializers holds one entry per type, so every WebMeetingState wrapped through
            // this table is stamped with 153 and placed in UpsertWebMeeting. The same type cannot
            // also be sent under a second id through it.
            intToMessages[153] = x => x.UpsertWebMeeting;
            serializers[typeof(WebMeetingState)] = x => new GenericMessage { MessageId = 153, UpsertWebMeeting = (WebMeetingState)x };


            intToMessages[154] = x => x.GetWebMeetings;
            serializers[typeof(RequestGetWebMeetings)] = x => new GenericMessage { MessageId = 154, GetWebMeetings = (RequestGetWebMeetings)x };


            // Ids jump from 154 to 157 here, so this constructor writes nothing under 155 or 156
            // in either table.
            intToMessages[157] = x => x.PutWebMeetingReports;
            serializers[typeof(RequestPutWebMeetingReports)] = x => new GenericMessage { MessageId = 157, PutWebMeetingReports = (RequestPutWebMeetingReports)x };

            intToMessages[158] = x => x.CreatePrivateRoom;
            serializers[typeof(RequestWebMeetingPrivateRoom)] = x => new GenericMessage { MessageId = 158, CreatePrivateRoom = (RequestWebMeetingPrivateRoom)x };

            intToMessages[159] = x => x.SendError;
            serializers[typeof(RequestWebMeetingError)] = x => new GenericMessage { MessageId = 159, SendError = (RequestWebMeetingError)x };

            intToMessages[160] = x => x.ReinviteOrganizer;
            serializers[typeof(RequestWmReinviteOrganizer)] = x => new GenericMessage { MessageId = 160, ReinviteOrganizer = (RequestWmReinviteOrganizer)x };

            intToMessages[161] = x => x.SetSharedBlfs;
            serializers[typeof(RequestSetSharedBlfs)] = x => new GenericMessage { MessageId = 161, SetSharedBlfs = (RequestSetSharedBlfs)x };

            intToMessages[162] = x => x.GetMyLastMessages;
            serializers[typeof(RequestGetMyLastMessages)] = x => new GenericMessage { MessageId = 162, GetMyLastMessages = (RequestGetMyLastMessages)x };

            // The property registerWebRTC starts with a lower-case letter and is used exactly as
            // spelled; the extractor and the wrapper must both name it that way for the pair to
            // line up.
            intToMessages[163] = x => x.registerWebRTC;
            serializers[typeof(RequestRegisterWebRTCEndpoint)] = x => new GenericMessage { MessageId = 163, registerWebRTC = (RequestRegisterWebRTCEndpoint)x };

            intToMessages[164] = x => x.ChangeSDPState;
            serializers[typeof(RequestWebRTCChangeSDPState)] = x => new GenericMessage { MessageId = 164, ChangeSDPState = (RequestWebRTCChangeSDPState)x };


            intToMessages[165] = x => x.GetUnreadMessagesCount;
            serializers[typeof(RequestUnreadMessagesCount)] = x => new GenericMessage { MessageId = 165, GetUnreadMessagesCount = (RequestUnreadMessagesCount)x };

            intToMessages[166] = x => x.JoinCalls;
            serializers[typeof(RequestJoinCalls)] = x => new GenericMessage { MessageId = 166, JoinCalls = (RequestJoinCalls)x };

            intToMessages[167] = x => x.RecordingControl;
            serializers[typeof(RequestControlCallRecording)] = x => new GenericMessage { MessageId = 167, RecordingControl = (RequestControlCallRecording)x };

            // Id 168 is keyed by RequestChangeWebClientPassword and fills the shorter
            // ChangeWCPassword property; as elsewhere, the pairing comes from these two lines and
            // not from any naming rule.
            intToMessages[168] = x => x.ChangeWCPassword;
            serializers[typeof(RequestChangeWebClientPassword)] = x => new GenericMessage { MessageId = 168, ChangeWCPassword = (RequestChangeWebClientPassword)x };

            intToMessages[169] = x => x.UpdateFavorites;
            serializers[typeof(RequestUpdateFavorites)] = x => new GenericMessage { MessageId = 169, UpdateFavorites = (RequestUpdateFavorites)x };


            intToMessages[170] = x => x.GetContactsByRef;
            serializers[typeof(RequestContactsByRef)] = x => new GenericMessage { MessageId = 170, GetContactsByRef = (RequestContactsByRef)x };

            intToMessages[171] = x => x.CleanExtension;
            serializers[typeof(RequestCleanExtension)] = x => new GenericMessage { MessageId = 171, CleanExtension = (RequestCleanExtension)x };


            intToMessages[172] = x => x.AssignExtension;
            serializers[typeof(RequestAssignExtension)] = x => new GenericMessage { MessageId = 172, AssignExtension = (RequestAssignExtension)x };

            intToMessages[173] = x => x.SetWakeupCall;
            serializers[typeof(RequestSetWakeupCall)] = x => new GenericMessage { MessageId = 173, SetWakeupCall = (RequestSetWakeupCall)x };

            intToMessages[174] = x => x.DeleteWakeupCall;
            serializers[typeof(RequestDeleteWakeupCall)] = x => new GenericMessage { MessageId = 174, DeleteWakeupCall = (RequestDeleteWakeupCall)x };

            intToMessages[175] = x => x.GetWakeupCalls;
            serializers[typeof(RequestGetWakeupCalls)] = x => new GenericMessage { MessageId = 175, GetWakeupCalls = (RequestGetWakeupCalls)x };

            intToMessages[176] = x => x.GetOneTimeLogin;
            serializers[typeof(RequestOneTimeLogin)] = x => new GenericMessage { MessageId = 176, GetOneTimeLogin = (RequestOneTimeLogin)x };

            intToMessages[177] = x => x.UpdatePushSubscriptions;
            serializers[typeof(RequestUpdatePushSubscriptions)] = x => new GenericMessage { MessageId = 177, UpdatePushSubscriptions = (RequestUpdatePushSubscriptions)x };

            // PushSubscriptionData is a data type rather than a Request type, yet it is the key
            // for id 178, so any PushSubscriptionData wrapped through this table lands in
            // RefreshSubscription.
            intToMessages[178] = x => x.RefreshSubscription;
            serializers[typeof(PushSubscriptionData)] = x => new GenericMessage { MessageId = 178, RefreshSubscription = (PushSubscriptionData)x };

            intToMessages[179] = x => x.SendChatFile;
            serializers[typeof(RequestSendChatFile)] = x => new GenericMessage { MessageId = 179, SendChatFile = (RequestSendChatFile)x };

            // ChatTyping carries id 180 and the UserTypingChat property. As with the other
            // non-Request keys, the payload's type alone decides the id when wrapping.
            intToMessages[180] = x => x.UserTypingChat;
            serializers[typeof(ChatTyping)] = x => new GenericMessage { MessageId = 180, UserTypingChat = (ChatTyping)x };

            // ConferenceState is registered in the client range under id 181 and wrapped into
            // UpdateWebMeetingParticipants. It is keyed only here, and the server-side Conferences
            // under 219 is a different type, so the two do not clash.
            intToMessages[181] = x => x.UpdateWebMeetingParticipants;
            serializers[typeof(ConferenceState)] = x => new GenericMessage { MessageId = 181, UpdateWebMeetingParticipants = (ConferenceState)x };


            intToMessages[182] = x => x.BlockAnonymous;
            serializers[typeof(RequestBlacklistAnonymous)] = x => new GenericMessage { MessageId = 182, BlockAnonymous = (RequestBlacklistAnonymous)x };

            intToMessages[183] = x => x.DisconnectAnonymous;
            serializers[typeof(RequestDisconnectAnonymous)] = x => new GenericMessage { MessageId = 183, DisconnectAnonymous = (RequestDisconnectAnonymous)x };

            intToMessages[184] = x => x.GetRecordings;
            serializers[typeof(RequestGetRecordings)] = x => new GenericMessage { MessageId = 184, GetRecordings = (RequestGetRecordings)x };

            intToMessages[185] = x => x.DeleteRecording;
            serializers[typeof(RequestDeleteRecording)] = x => new GenericMessage { MessageId = 185, DeleteRecording = (RequestDeleteRecording)x };

            intToMessages[186] = x => x.UpdateConversation;
            serializers[typeof(RequestUpdateConversation)] = x => new GenericMessage { MessageId = 186, UpdateConversation = (RequestUpdateConversation)x };

            intToMessages[187] = x => x.TransferChatTo;
            serializers[typeof(RequestTransferChatTo)] = x => new GenericMessage { MessageId = 187, TransferChatTo = (RequestTransferChatTo)x };


            intToMessages[188] = x => x.AgentTakesOverChat;
            serializers[typeof(RequestAgentTakesOverChat)] = x => new GenericMessage { MessageId = 188, AgentTakesOverChat = (RequestAgentTakesOverChat)x };

            intToMessages[189] = x => x.CreateConversation;
            serializers[typeof(RequestCreateConversation)] = x => new GenericMessage { MessageId = 189, CreateConversation = (RequestCreateConversation)x };


            intToMessages[190] = x => x.SendMessageToConversation;
            serializers[typeof(RequestSendChatMessageToConversation)] = x => new GenericMessage { MessageId = 190, SendMessageToConversation = (RequestSendChatMessageToConversation)x };

            intToMessages[191] = x => x.SendChatRating;
            serializers[typeof(RequestChatRating)] = x => new GenericMessage { MessageId = 191, SendChatRating = (RequestChatRating)x };

            // Id 192 is the highest client id registered here. Ids 193 to 199 are not assigned by
            // this constructor, and the server entries begin at 200.
            intToMessages[192] = x => x.UpdateUserSettings;
            serializers[typeof(RequestUpdateUserSettings)] = x => new GenericMessage { MessageId = 192, UpdateUserSettings = (RequestUpdateUserSettings)x };
            // ---------- Server messages --------

            intToMessages[200] = x => x.LoginResponse;
            // Server entries use types that differ from the client ones, so both halves fit in the
            // one serializers table without a key clash. For example, Login wraps to id 100 in
            // LoginRequest, while LoginInfo wraps to id 200 in LoginResponse.
            serializers[typeof(LoginInfo)] = x => new GenericMessage { MessageId = 200, LoginResponse = (LoginInfo)x };
            intToMessages[201] = x => x.MyInfo;
            serializers[typeof(MyExtensionInfo)] = x => new GenericMessage { MessageId = 201, MyInfo = (MyExtensionInfo)x };
            intToMessages[202] = x => x.LookupResult;
            serializers[typeof(ResponseLookup)] = x => new GenericMessage { MessageId = 202, LookupResult = (ResponseLookup)x };
            intToMessages[203] = x => x.FileResult;
            serializers[typeof(ResponseFile)] = x => new GenericMessage { MessageId = 203, FileResult = (ResponseFile)x };
            intToMessages[204] = x => x.CallHistory;
            serializers[typeof(ResponseCallHistory)] = x => new GenericMessage { MessageId = 204, CallHistory = (ResponseCallHistory)x };
            intToMessages[205] = x => x.CallHistoryCount;
            serializers[typeof(ResponseCallHistoryCount)] = x => new GenericMessage { MessageId = 205, CallHistoryCount = (ResponseCallHistoryCount)x };
            intToMessages[206] = x => x.Extensions;
            serializers[typeof(ResponseGetExtensions)] = x => new GenericMessage { MessageId = 206, Extensions = (ResponseGetExtensions)x };
            // ResponseAcknowledge has the single id 207, so every ResponseAcknowledge wrapped
            // through this table carries 207 and sits in the Acknowledge property.
            intToMessages[207] = x => x.Acknowledge;
            serializers[typeof(ResponseAcknowledge)] = x => new GenericMessage { MessageId = 207, Acknowledge = (ResponseAcknowledge)x };
            // Groups under 208 and Queues, Parkings and IVRs under 211 to 213 fill the GroupsInfo,
            // QueuesInfo, ParkingsInfo and IVRsInfo properties; only these lines tie each type to
            // its property.
            intToMessages[208] = x => x.GroupsInfo;
            serializers[typeof(Groups)] = x => new GenericMessage { MessageId = 208, GroupsInfo = (Groups)x };
            intToMessages[209] = x => x.MyChatMessages;
            serializers[typeof(ResponseMyMessages)] = x => new GenericMessage { MessageId = 209, MyChatMessages = (ResponseMyMessages)x };
            intToMessages[210] = x => x.SystemParameters;
            serializers[typeof(ResponseSystemParameters)] = x => new GenericMessage { MessageId = 210, SystemParameters = (ResponseSystemParameters)x };
            intToMessages[211] = x => x.QueuesInfo;
            serializers[typeof(Queues)] = x => new GenericMessage { MessageId = 211, QueuesInfo = (Queues)x };
            intToMessages[212] = x => x.ParkingsInfo;
            serializers[typeof(Parkings)] = x => new GenericMessage { MessageId = 212, ParkingsInfo = (Parkings)x };
            intToMessages[213] = x => x.IVRsInfo;
            serializers[typeof(IVRs)] = x => new GenericMessage { MessageId = 213, IVRsInfo = (IVRs)x };
            intToMessages[214] = x => x.ConnectionCapabilityMask;
            serializers[typeof(ResponseConnectionAccessRights)] = x => new GenericMessage { MessageId = 214, ConnectionCapabilityMask = (ResponseConnectionAccessRights)x };
            // Ids 215 and 217 use Response-prefixed types but fill properties named as events,
            // ExtensionsChangedEvent and PhonebookChangedEvent. The id and the property come from
            // these lines, not from the type's prefix.
            intToMessages[215] = x => x.ExtensionsChangedEvent;
            serializers[typeof(ResponseExtensionsChanged)] = x => new GenericMessage { MessageId = 215, ExtensionsChangedEvent = (ResponseExtensionsChanged)x };
            intToMessages[216] = x => x.GetFolderResponse;
            serializers[typeof(ResponseGetFolder)] = x => new GenericMessage { MessageId = 216, GetFolderResponse = (ResponseGetFolder)x };

            intToMessages[217] = x => x.PhonebookChangedEvent;
            serializers[typeof(ResponsePhonebookChanged)] = x => new GenericMessage { MessageId = 217, PhonebookChangedEvent = (ResponsePhonebookChanged)x };

           
            intToMessages[218] = x => x.ServerTimeResponse;
            serializers[typeof(ResponseServerTime)] = x => new GenericMessage { MessageId = 218, ServerTimeResponse = (ResponseServerTime)x };

            intToMessages[219] = x => x.ActiveConferences;
            serializers[typeof(Conferences)] = x => new GenericMessage { MessageId = 219, ActiveConferences = (Conferences)x };

            intToMessages[220] = x => x.MyChatParties;
            serializers[typeof(ResponseMyChatParties)] = x => new GenericMessage { MessageId = 220, MyChatParties = (ResponseMyChatParties)x };

            intToMessages[221] = x => x.MyRights;
            serializers[typeof(ResponseGetMyRights)] = x => new GenericMessage { MessageId = 221, MyRights = (ResponseGetMyRights)x };

            intToMessages[222] = x => x.Greetings;
            serializers[typeof(ResponseGreetings)] = x => new GenericMessage { MessageId = 222, Greetings = (ResponseGreetings)x };

            intToMessages[223] = x => x.QueueCalls;
            serializers[typeof(ResponseQueueCalls)] = x => new GenericMessage { MessageId = 223, QueueCalls = (ResponseQueueCalls)x };

            intToMessages[224] = x => x.ActiveWebMeetings;
            serializers[typeof(WebMeetings)] = x => new GenericMessage { MessageId = 224, ActiveWebMeetings = (WebMeetings)x };
    
            // Id 225 is skipped: the entries run 224 and then 226, so nothing is registered under
            // 225 here.
            intToMessages[226] = x => x.PrivateRoom;
            serializers[typeof(ResponseWebMeetingPrivateRoom)] = x => new GenericMessage { MessageId = 226, PrivateRoom = (ResponseWebMeetingPrivateRoom)x };

            // webRTCEndpoint begins with a lower-case letter, like registerWebRTC in the client
            // range, and both lines of this pair must spell it exactly as the GenericMessage
            // property is declared.
            intToMessages[227] = x => x.webRTCEndpoint;
            serializers[typeof(MyWebRTCEndpoint)] = x => new GenericMessage { MessageId = 227, webRTCEndpoint = (MyWebRTCEndpoint)x };

            intToMessages[228] = x => x.ChangeSDPStateResponse;
            serializers[typeof(ResponseWebRTCChangeSDPState)] = x => new GenericMessage { MessageId = 228, ChangeSDPStateResponse = (ResponseWebRTCChangeSDPState)x };


            intToMessages[229] = x => x.UnreadMessagesCount;
            serializers[typeof(ResponseUnreadMessagesCount)] = x => new GenericMessage { MessageId = 229, UnreadMessagesCount = (ResponseUnreadMessagesCount)x };

            intToMessages[230] = x => x.WakeupCalls;
            serializers[typeof(ResponseWakeupCalls)] = x => new GenericMessage { MessageId = 230, WakeupCalls = (ResponseWakeupCalls)x };

            intToMessages[231] = x => x.OneTimeLogin;
            serializers[typeof(ResponseOneTimeLogin)] = x => new GenericMessage { MessageId = 231, OneTimeLogin = (ResponseOneTimeLogin)x };

            // From 232 on, several keys are Notification types instead of Response types. They
            // share the server range and are wrapped the same way as the others, one type to one
            // id.
            intToMessages[232] = x => x.ChatFileProgress;
            serializers[typeof(NotificationChatFileProgress)] = x => new GenericMessage { MessageId = 232, ChatFileProgress = (NotificationChatFileProgress)x };
            intToMessages[233] = x => x.C2cState;
            serializers[typeof(NotificationC2CState)] = x => new GenericMessage { MessageId = 233, C2cState = (NotificationC2CState)x };

            intToMessages[234] = x => x.ResponseRecordings;
            serializers[typeof(ResponseRecordings)] = x => new GenericMessage { MessageId = 234, ResponseRecordings = (ResponseRecordings)x };

            intToMessages[235] = x => x.ConversationRemoved;
            serializers[typeof(NotificationConversationRemoved)] = x => new GenericMessage { MessageId = 235, ConversationRemoved = (NotificationConversationRemoved)x };
            // ResponseConversationInfo under 236 sits between two Notification types, 235 and 237;
            // the prefix has no effect on the id, which is set only by the number written in the
            // pair.
            intToMessages[236] = x => x.ConversationInfo;
            serializers[typeof(ResponseConversationInfo)] = x => new GenericMessage { MessageId = 236, ConversationInfo = (ResponseConversationInfo)x };
            intToMessages[237] = x => x.ChatTransferred;
            serializers[typeof(NotificationChatTransferred)] = x => new GenericMessage { MessageId = 237, ChatTransferred = (NotificationChatTransferred)x };
            intToMessages[238] = x => x.ChatRating;
            serializers[typeof(NotificationChatRating)] = x => new GenericMessage { MessageId = 238, ChatRating = (NotificationChatRating)x };
            // Id 239 with AnonymousSessionClosed is the last pair. After it the constructor
            // returns, and both tables then hold an entry for every id and every type written
            // above.
            intToMessages[239] = x => x.AnonymousClosed;
            serializers[typeof(AnonymousSessionClosed)] = x => new GenericMessage { MessageId = 239, AnonymousClosed = (AnonymousSessionClosed)x };

        }
    }
}
