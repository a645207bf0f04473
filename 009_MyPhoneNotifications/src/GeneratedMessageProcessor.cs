/*
 * Builds the lookup tables that route protobuf messages by a numeric id and fills them in the
 * constructor. For each of 130 ids it stores three entries in inherited tables. The first is a
 * handler that takes an envelope plus extra arguments, reads one payload property and passes it to
 * an abstract method. The second is an extractor that returns that payload alone. The third, keyed
 * by the payload's Type, is a serializer that wraps a payload in a new GenericMessage stamped with
 * the same id. An outgoing object and an incoming envelope of the same kind therefore meet at one
 * number. A concrete subclass supplies the behaviour by overriding all 130 abstract methods.
 */
using ProtoBuf;
using System.Threading.Tasks;

namespace MyPhone.Notifications
{
    /// <summary>
    /// Abstract, so an instance exists only through a subclass that overrides every processor
    /// below. This constructor finishes before the subclass constructor body runs, so every
    /// registration is in place by then. Ids fall into two bands: 100 to 192 and 200 to 239.
    /// Payload type names are not a reliable guide to the band. Login and ChatTyping sit in the
    /// lower band, and LoginInfo and Groups in the upper one, so only the id decides where a
    /// message lives.
    /// </summary>
    public abstract class GeneratedMessageProcessor : BaseMessageProcessor
    {
        /// <summary>
        /// The base constructor runs first, so the inherited tables must already exist when the
        /// first assignment below runs. The body only stores lambdas and never calls an abstract
        /// method itself. None of the overrides can run during construction; they run only when a
        /// stored handler is invoked later.
        /// </summary>
        public GeneratedMessageProcessor() : base()
        {
            // Handler for id 100. x is the envelope and y is forwarded into the override's params
            // argument. The LoginRequest property is read when the handler is invoked, not when it
            // is registered. The handler does not check that the property is set, so whatever it
            // holds, null included, reaches processLoginCallback unchanged. The override's Task is
            // the value of the lambda's expression body.
            callbacks[100] = (x, y) => processLoginCallback(x.LoginRequest, y);
            // Extractor for id 100. It returns the payload without calling any override, so code
            // can inspect the inner message of an id-100 envelope without dispatching it.
            intToMessages[100] = x => x.LoginRequest;
            // Serializer keyed by the payload's Type rather than by id. Given a Login, it yields a
            // new GenericMessage with MessageId 100 and LoginRequest set to that object. Other
            // envelope fields keep whatever the GenericMessage constructor gives them. The cast
            // throws InvalidCastException when the object is not a Login, so the entry has to be
            // picked by the object's own type.
            serializers[typeof(Login)] = x => new GenericMessage { MessageId = 100, LoginRequest = (Login)x };

            // Each block repeats the pattern of id 100, and its three lines must agree on both the
            // number and the property. The handler and the extractor read exactly the property the
            // serializer writes. For example, a Logout serialized here becomes MessageId 101 with
            // LogoutRequest set, and it comes back through callbacks[101] as that same
            // LogoutRequest value.
            callbacks[101] = (x, y) => processLogoutCallback(x.LogoutRequest, y);
            intToMessages[101] = x => x.LogoutRequest;
            serializers[typeof(Logout)] = x => new GenericMessage { MessageId = 101, LogoutRequest = (Logout)x };

            // The envelope property GetMyInfo does not echo the payload type name RequestMyInfo.
            // Property names are written out per block rather than derived from the type, so a
            // rename must touch all three lines of the block and the matching override.
            callbacks[102] = (x, y) => processRequestMyInfoCallback(x.GetMyInfo, y);
            intToMessages[102] = x => x.GetMyInfo;
            serializers[typeof(RequestMyInfo)] = x => new GenericMessage { MessageId = 102, GetMyInfo = (RequestMyInfo)x };

            // Ids in the lower band rise by one per block up to 154, giving each handler and
            // extractor a distinct integer key. The serializer table is keyed by Type instead, so
            // the id matters there only as the value stamped into MessageId.
            callbacks[103] = (x, y) => processRequestChangeStatusCallback(x.ChangeStatus, y);
            intToMessages[103] = x => x.ChangeStatus;
            serializers[typeof(RequestChangeStatus)] = x => new GenericMessage { MessageId = 103, ChangeStatus = (RequestChangeStatus)x };

            // Traced for id 104: an envelope with LookupContact set, invoked with extra arguments
            // y, becomes processRequestLookupContactCallback(envelope.LookupContact, y). The
            // handler adds no logic of its own, so any checking of the request has to happen in
            // the override.
            callbacks[104] = (x, y) => processRequestLookupContactCallback(x.LookupContact, y);
            intToMessages[104] = x => x.LookupContact;
            serializers[typeof(RequestLookupContact)] = x => new GenericMessage { MessageId = 104, LookupContact = (RequestLookupContact)x };

            // Id 105 reads GetFile. As in every block, the lambda parameter x is used only for
            // this one property; other properties on the envelope are ignored by this handler.
            callbacks[105] = (x, y) => processRequestGetFileCallback(x.GetFile, y);
            intToMessages[105] = x => x.GetFile;
            serializers[typeof(RequestGetFile)] = x => new GenericMessage { MessageId = 105, GetFile = (RequestGetFile)x };

            // Ids 106 and 107 pair the list and count variants of one kind of request under
            // separate ids. Each has its own override, so implementing one does nothing for the
            // other.
            callbacks[106] = (x, y) => processRequestCallHistoryCallback(x.GetCallHistory, y);
            intToMessages[106] = x => x.GetCallHistory;
            serializers[typeof(RequestCallHistory)] = x => new GenericMessage { MessageId = 106, GetCallHistory = (RequestCallHistory)x };

            callbacks[107] = (x, y) => processRequestCallHistoryCountCallback(x.GetCallHistoryCount, y);
            intToMessages[107] = x => x.GetCallHistoryCount;
            serializers[typeof(RequestCallHistoryCount)] = x => new GenericMessage { MessageId = 107, GetCallHistoryCount = (RequestCallHistoryCount)x };

            // Id 108 stores a single RequestUpdateFwdProfile in the plural-named UpdateFwdProfiles
            // property. The serializer assigns exactly the one cast object, so the property holds
            // that object and nothing else.
            callbacks[108] = (x, y) => processRequestUpdateFwdProfileCallback(x.UpdateFwdProfiles, y);
            intToMessages[108] = x => x.UpdateFwdProfiles;
            serializers[typeof(RequestUpdateFwdProfile)] = x => new GenericMessage { MessageId = 108, UpdateFwdProfiles = (RequestUpdateFwdProfile)x };

            callbacks[109] = (x, y) => processRequestGetExtensionsCallback(x.GetExtensions, y);
            intToMessages[109] = x => x.GetExtensions;
            serializers[typeof(RequestGetExtensions)] = x => new GenericMessage { MessageId = 109, GetExtensions = (RequestGetExtensions)x };

            // Ids 110 to 112 all carry chat-named requests but keep separate ids and separate
            // overrides. At 112, the payload RequestSetChatReceived travels in the
            // MessagesReceived property, another case where the property name differs from the
            // type.
            callbacks[110] = (x, y) => processRequestSendChatMessageCallback(x.SendChatMessage, y);
            intToMessages[110] = x => x.SendChatMessage;
            serializers[typeof(RequestSendChatMessage)] = x => new GenericMessage { MessageId = 110, SendChatMessage = (RequestSendChatMessage)x };

            callbacks[111] = (x, y) => processRequestGetMyMessagesCallback(x.GetMyMessages, y);
            intToMessages[111] = x => x.GetMyMessages;
            serializers[typeof(RequestGetMyMessages)] = x => new GenericMessage { MessageId = 111, GetMyMessages = (RequestGetMyMessages)x };

            callbacks[112] = (x, y) => processRequestSetChatReceivedCallback(x.MessagesReceived, y);
            intToMessages[112] = x => x.MessagesReceived;
            serializers[typeof(RequestSetChatReceived)] = x => new GenericMessage { MessageId = 112, MessagesReceived = (RequestSetChatReceived)x };

            callbacks[113] = (x, y) => processRequestPutFileCallback(x.PutFile, y);
            intToMessages[113] = x => x.PutFile;
            serializers[typeof(RequestPutFile)] = x => new GenericMessage { MessageId = 113, PutFile = (RequestPutFile)x };

            // Id 114 puts RequestSetVoiceMailHeard in SetVMRead. Searching for the type name alone
            // will not find the envelope property, so both names matter when tracing this message.
            callbacks[114] = (x, y) => processRequestSetVoiceMailHeardCallback(x.SetVMRead, y);
            intToMessages[114] = x => x.SetVMRead;
            serializers[typeof(RequestSetVoiceMailHeard)] = x => new GenericMessage { MessageId = 114, SetVMRead = (RequestSetVoiceMailHeard)x };

            // Ids 115 to 119 are five call-named requests with one block each. Their handlers are
            // independent, and the registration order here has no effect on dispatch because each
            // id owns its own key.
            callbacks[115] = (x, y) => processRequestDropCallCallback(x.DropCall, y);
            intToMessages[115] = x => x.DropCall;
            serializers[typeof(RequestDropCall)] = x => new GenericMessage { MessageId = 115, DropCall = (RequestDropCall)x };

            callbacks[116] = (x, y) => processRequestDivertCallCallback(x.DivertCall, y);
            intToMessages[116] = x => x.DivertCall;
            serializers[typeof(RequestDivertCall)] = x => new GenericMessage { MessageId = 116, DivertCall = (RequestDivertCall)x };

            callbacks[117] = (x, y) => processRequestPickupCallCallback(x.PickupCall, y);
            intToMessages[117] = x => x.PickupCall;
            serializers[typeof(RequestPickupCall)] = x => new GenericMessage { MessageId = 117, PickupCall = (RequestPickupCall)x };

            callbacks[118] = (x, y) => processRequestTransferCallCallback(x.TransferCall, y);
            intToMessages[118] = x => x.TransferCall;
            serializers[typeof(RequestTransferCall)] = x => new GenericMessage { MessageId = 118, TransferCall = (RequestTransferCall)x };

            callbacks[119] = (x, y) => processRequestMakeCallCallback(x.MakeCall, y);
            intToMessages[119] = x => x.MakeCall;
            serializers[typeof(RequestMakeCall)] = x => new GenericMessage { MessageId = 119, MakeCall = (RequestMakeCall)x };

            callbacks[120] = (x, y) => processRequestUpdateContactCallback(x.UpdateContact, y);
            intToMessages[120] = x => x.UpdateContact;
            serializers[typeof(RequestUpdateContact)] = x => new GenericMessage { MessageId = 120, UpdateContact = (RequestUpdateContact)x };

            callbacks[121] = (x, y) => processRequestChangeConferenceCallback(x.ChangeConference, y);
            intToMessages[121] = x => x.ChangeConference;
            serializers[typeof(RequestChangeConference)] = x => new GenericMessage { MessageId = 121, ChangeConference = (RequestChangeConference)x };

            // Id 122 reads GetSystemParameters. The upper band answers with
            // ResponseSystemParameters at id 210, but the code links the two only by name; nothing
            // here ties a request id to a response id.
            callbacks[122] = (x, y) => processRequestGetSystemParametersCallback(x.GetSystemParameters, y);
            intToMessages[122] = x => x.GetSystemParameters;
            serializers[typeof(RequestGetSystemParameters)] = x => new GenericMessage { MessageId = 122, GetSystemParameters = (RequestGetSystemParameters)x };

            callbacks[123] = (x, y) => processRequestBargeInCallCallback(x.BargeInCall, y);
            intToMessages[123] = x => x.BargeInCall;
            serializers[typeof(RequestBargeInCall)] = x => new GenericMessage { MessageId = 123, BargeInCall = (RequestBargeInCall)x };

            // Id 124 carries RequestConnectionAccessRights in GetAccessRights. The similarly named
            // ResponseConnectionAccessRights is registered at 214 under ConnectionCapabilityMask,
            // so each side must be traced through its own block.
            callbacks[124] = (x, y) => processRequestConnectionAccessRightsCallback(x.GetAccessRights, y);
            intToMessages[124] = x => x.GetAccessRights;
            serializers[typeof(RequestConnectionAccessRights)] = x => new GenericMessage { MessageId = 124, GetAccessRights = (RequestConnectionAccessRights)x };

            callbacks[125] = (x, y) => processRequestResetMyMissedCallsCallback(x.ResetMyMissedCalls, y);
            intToMessages[125] = x => x.ResetMyMissedCalls;
            serializers[typeof(RequestResetMyMissedCalls)] = x => new GenericMessage { MessageId = 125, ResetMyMissedCalls = (RequestResetMyMissedCalls)x };

            // Ids 126 and 127 use the short property names DeleteVM and PlayVM for the voice-mail
            // request types.
            callbacks[126] = (x, y) => processRequestDeleteVoiceMailCallback(x.DeleteVM, y);
            intToMessages[126] = x => x.DeleteVM;
            serializers[typeof(RequestDeleteVoiceMail)] = x => new GenericMessage { MessageId = 126, DeleteVM = (RequestDeleteVoiceMail)x };

            callbacks[127] = (x, y) => processRequestPlayVoiceMailCallback(x.PlayVM, y);
            intToMessages[127] = x => x.PlayVM;
            serializers[typeof(RequestPlayVoiceMail)] = x => new GenericMessage { MessageId = 127, PlayVM = (RequestPlayVoiceMail)x };

            // Id 128 stores RequestGetFolder in GetFolderRequest. The upper band's
            // ResponseGetFolder uses GetFolderResponse at 216, so the two sides occupy different
            // envelope properties and different ids.
            callbacks[128] = (x, y) => processRequestGetFolderCallback(x.GetFolderRequest, y);
            intToMessages[128] = x => x.GetFolderRequest;
            serializers[typeof(RequestGetFolder)] = x => new GenericMessage { MessageId = 128, GetFolderRequest = (RequestGetFolder)x };

            callbacks[129] = (x, y) => processRequestDeleteFileCallback(x.DeleteFile, y);
            intToMessages[129] = x => x.DeleteFile;
            serializers[typeof(RequestDeleteFile)] = x => new GenericMessage { MessageId = 129, DeleteFile = (RequestDeleteFile)x };

            // Id 130 abbreviates its property to PlayRec for the RequestPlayRecording type.
            callbacks[130] = (x, y) => processRequestPlayRecordingCallback(x.PlayRec, y);
            intToMessages[130] = x => x.PlayRec;
            serializers[typeof(RequestPlayRecording)] = x => new GenericMessage { MessageId = 130, PlayRec = (RequestPlayRecording)x };

            // Id 131 uses ServerTimeRequest, and id 218 uses ServerTimeResponse. Each property is
            // bound to exactly one id here.
            callbacks[131] = (x, y) => processRequestServerTimeCallback(x.ServerTimeRequest, y);
            intToMessages[131] = x => x.ServerTimeRequest;
            serializers[typeof(RequestServerTime)] = x => new GenericMessage { MessageId = 131, ServerTimeRequest = (RequestServerTime)x };

            callbacks[132] = (x, y) => processRequestSetQueueStatusCallback(x.SetQueueStatus, y);
            intToMessages[132] = x => x.SetQueueStatus;
            serializers[typeof(RequestSetQueueStatus)] = x => new GenericMessage { MessageId = 132, SetQueueStatus = (RequestSetQueueStatus)x };

            // Id 133 carries RequestUpsertScheduledConference in ScheduleConferenceRequest, while
            // id 134 carries RequestGetConferenceSchedule in GetSchedule.
            callbacks[133] = (x, y) => processRequestUpsertScheduledConferenceCallback(x.ScheduleConferenceRequest, y);
            intToMessages[133] = x => x.ScheduleConferenceRequest;
            serializers[typeof(RequestUpsertScheduledConference)] = x => new GenericMessage { MessageId = 133, ScheduleConferenceRequest = (RequestUpsertScheduledConference)x };

            callbacks[134] = (x, y) => processRequestGetConferenceScheduleCallback(x.GetSchedule, y);
            intToMessages[134] = x => x.GetSchedule;
            serializers[typeof(RequestGetConferenceSchedule)] = x => new GenericMessage { MessageId = 134, GetSchedule = (RequestGetConferenceSchedule)x };

            callbacks[135] = (x, y) => processRequestCreateConferenceScheduleTemplateCallback(x.CreateConferenceScheduleTemplate, y);
            intToMessages[135] = x => x.CreateConferenceScheduleTemplate;
            serializers[typeof(RequestCreateConferenceScheduleTemplate)] = x => new GenericMessage { MessageId = 135, CreateConferenceScheduleTemplate = (RequestCreateConferenceScheduleTemplate)x };

            callbacks[136] = (x, y) => processRequestJoinCallParticipantsToConferenceCallback(x.JoinCallParticipantsToConference, y);
            intToMessages[136] = x => x.JoinCallParticipantsToConference;
            serializers[typeof(RequestJoinCallParticipantsToConference)] = x => new GenericMessage { MessageId = 136, JoinCallParticipantsToConference = (RequestJoinCallParticipantsToConference)x };

            callbacks[137] = (x, y) => processRequestRecordCallCallback(x.RecordCall, y);
            intToMessages[137] = x => x.RecordCall;
            serializers[typeof(RequestRecordCall)] = x => new GenericMessage { MessageId = 137, RecordCall = (RequestRecordCall)x };

            callbacks[138] = (x, y) => processRequestMyChatPartiesCallback(x.GetMyChatParties, y);
            intToMessages[138] = x => x.GetMyChatParties;
            serializers[typeof(RequestMyChatParties)] = x => new GenericMessage { MessageId = 138, GetMyChatParties = (RequestMyChatParties)x };

            callbacks[139] = (x, y) => processRequestDeleteChatCallback(x.DeleteChat, y);
            intToMessages[139] = x => x.DeleteChat;
            serializers[typeof(RequestDeleteChat)] = x => new GenericMessage { MessageId = 139, DeleteChat = (RequestDeleteChat)x };

            callbacks[140] = (x, y) => processRequestGetMyRightsCallback(x.GetMyRights, y);
            intToMessages[140] = x => x.GetMyRights;
            serializers[typeof(RequestGetMyRights)] = x => new GenericMessage { MessageId = 140, GetMyRights = (RequestGetMyRights)x };

            callbacks[141] = (x, y) => processRequestGetGreetingsCallback(x.GetGreetings, y);
            intToMessages[141] = x => x.GetGreetings;
            serializers[typeof(RequestGetGreetings)] = x => new GenericMessage { MessageId = 141, GetGreetings = (RequestGetGreetings)x };

            callbacks[142] = (x, y) => processRequestSetGreetingsCallback(x.SetGreetings, y);
            intToMessages[142] = x => x.SetGreetings;
            serializers[typeof(RequestSetGreetings)] = x => new GenericMessage { MessageId = 142, SetGreetings = (RequestSetGreetings)x };

            callbacks[143] = (x, y) => processRequestPlayVMGreetingOnPhoneCallback(x.PlayVMGreetingOnPhone, y);
            intToMessages[143] = x => x.PlayVMGreetingOnPhone;
            serializers[typeof(RequestPlayVMGreetingOnPhone)] = x => new GenericMessage { MessageId = 143, PlayVMGreetingOnPhone = (RequestPlayVMGreetingOnPhone)x };

            callbacks[144] = (x, y) => processRequestRecordVMGreetingFromPhoneCallback(x.RecordVMGreetingFromPhone, y);
            intToMessages[144] = x => x.RecordVMGreetingFromPhone;
            serializers[typeof(RequestRecordVMGreetingFromPhone)] = x => new GenericMessage { MessageId = 144, RecordVMGreetingFromPhone = (RequestRecordVMGreetingFromPhone)x };

            callbacks[145] = (x, y) => processRequestQueueCallsCallback(x.GetQueueCalls, y);
            intToMessages[145] = x => x.GetQueueCalls;
            serializers[typeof(RequestQueueCalls)] = x => new GenericMessage { MessageId = 145, GetQueueCalls = (RequestQueueCalls)x };

            callbacks[146] = (x, y) => processRequestQueueCallsCountCallback(x.GetQueueCallsCount, y);
            intToMessages[146] = x => x.GetQueueCallsCount;
            serializers[typeof(RequestQueueCallsCount)] = x => new GenericMessage { MessageId = 146, GetQueueCallsCount = (RequestQueueCallsCount)x };

            callbacks[147] = (x, y) => processRequestSetQueueCallDataCallback(x.SetQueueCallData, y);
            intToMessages[147] = x => x.SetQueueCallData;
            serializers[typeof(RequestSetQueueCallData)] = x => new GenericMessage { MessageId = 147, SetQueueCallData = (RequestSetQueueCallData)x };

            callbacks[148] = (x, y) => processRequestDeleteCallHistoryCallback(x.DeleteCallHistory, y);
            intToMessages[148] = x => x.DeleteCallHistory;
            serializers[typeof(RequestDeleteCallHistory)] = x => new GenericMessage { MessageId = 148, DeleteCallHistory = (RequestDeleteCallHistory)x };

            // Id 149 is the bulk form of id 147. Its payload type differs, so the serializer table
            // keeps the two apart by Type even though their names share a stem.
            callbacks[149] = (x, y) => processRequestSetQueueCallDataBulkCallback(x.SetQueueCallDataBulk, y);
            intToMessages[149] = x => x.SetQueueCallDataBulk;
            serializers[typeof(RequestSetQueueCallDataBulk)] = x => new GenericMessage { MessageId = 149, SetQueueCallDataBulk = (RequestSetQueueCallDataBulk)x };

            callbacks[150] = (x, y) => processRequestUpdateWebRtcInboundRulesCallback(x.UpdateWebRtcInboundRules, y);
            intToMessages[150] = x => x.UpdateWebRtcInboundRules;
            serializers[typeof(RequestUpdateWebRtcInboundRules)] = x => new GenericMessage { MessageId = 150, UpdateWebRtcInboundRules = (RequestUpdateWebRtcInboundRules)x };

            callbacks[151] = (x, y) => processRequestWelcomeEmailCallback(x.SendWelcomeEmail, y);
            intToMessages[151] = x => x.SendWelcomeEmail;
            serializers[typeof(RequestWelcomeEmail)] = x => new GenericMessage { MessageId = 151, SendWelcomeEmail = (RequestWelcomeEmail)x };

            callbacks[152] = (x, y) => processRequestAutoAnswerConnectionCallback(x.ConvertToAutoAnswer, y);
            intToMessages[152] = x => x.ConvertToAutoAnswer;
            serializers[typeof(RequestAutoAnswerConnection)] = x => new GenericMessage { MessageId = 152, ConvertToAutoAnswer = (RequestAutoAnswerConnection)x };

            // Id 153 carries WebMeetingState, not a Request-prefixed type, in the UpsertWebMeeting
            // property. Its override, processWebMeetingStateCallback, is named after the type
            // rather than the property.
            callbacks[153] = (x, y) => processWebMeetingStateCallback(x.UpsertWebMeeting, y);
            intToMessages[153] = x => x.UpsertWebMeeting;
            serializers[typeof(WebMeetingState)] = x => new GenericMessage { MessageId = 153, UpsertWebMeeting = (WebMeetingState)x };

            callbacks[154] = (x, y) => processRequestGetWebMeetingsCallback(x.GetWebMeetings, y);
            intToMessages[154] = x => x.GetWebMeetings;
            serializers[typeof(RequestGetWebMeetings)] = x => new GenericMessage { MessageId = 154, GetWebMeetings = (RequestGetWebMeetings)x };

            // Numbering jumps from 154 to 157. Ids 155 and 156 receive no handler, extractor or
            // serializer from this constructor, so an envelope bearing either id finds no entry
            // placed here.
            callbacks[157] = (x, y) => processRequestPutWebMeetingReportsCallback(x.PutWebMeetingReports, y);
            intToMessages[157] = x => x.PutWebMeetingReports;
            serializers[typeof(RequestPutWebMeetingReports)] = x => new GenericMessage { MessageId = 157, PutWebMeetingReports = (RequestPutWebMeetingReports)x };

            callbacks[158] = (x, y) => processRequestWebMeetingPrivateRoomCallback(x.CreatePrivateRoom, y);
            intToMessages[158] = x => x.CreatePrivateRoom;
            serializers[typeof(RequestWebMeetingPrivateRoom)] = x => new GenericMessage { MessageId = 158, CreatePrivateRoom = (RequestWebMeetingPrivateRoom)x };

            callbacks[159] = (x, y) => processRequestWebMeetingErrorCallback(x.SendError, y);
            intToMessages[159] = x => x.SendError;
            serializers[typeof(RequestWebMeetingError)] = x => new GenericMessage { MessageId = 159, SendError = (RequestWebMeetingError)x };

            callbacks[160] = (x, y) => processRequestWmReinviteOrganizerCallback(x.ReinviteOrganizer, y);
            intToMessages[160] = x => x.ReinviteOrganizer;
            serializers[typeof(RequestWmReinviteOrganizer)] = x => new GenericMessage { MessageId = 160, ReinviteOrganizer = (RequestWmReinviteOrganizer)x };

            callbacks[161] = (x, y) => processRequestSetSharedBlfsCallback(x.SetSharedBlfs, y);
            intToMessages[161] = x => x.SetSharedBlfs;
            serializers[typeof(RequestSetSharedBlfs)] = x => new GenericMessage { MessageId = 161, SetSharedBlfs = (RequestSetSharedBlfs)x };

            callbacks[162] = (x, y) => processRequestGetMyLastMessagesCallback(x.GetMyLastMessages, y);
            intToMessages[162] = x => x.GetMyLastMessages;
            serializers[typeof(RequestGetMyLastMessages)] = x => new GenericMessage { MessageId = 162, GetMyLastMessages = (RequestGetMyLastMessages)x };

            // The property registerWebRTC starts with a lowercase letter and must be written
            // exactly so, because C# member names are case-sensitive.
            callbacks[163] = (x, y) => processRequestRegisterWebRTCEndpointCallback(x.registerWebRTC, y);
            intToMessages[163] = x => x.registerWebRTC;
            serializers[typeof(RequestRegisterWebRTCEndpoint)] = x => new GenericMessage { MessageId = 163, registerWebRTC = (RequestRegisterWebRTCEndpoint)x };

            // Id 164 stores the request in ChangeSDPState, and the upper band's id 228 uses
            // ChangeSDPStateResponse for ResponseWebRTCChangeSDPState.
            callbacks[164] = (x, y) => processRequestWebRTCChangeSDPStateCallback(x.ChangeSDPState, y);
            intToMessages[164] = x => x.ChangeSDPState;
            serializers[typeof(RequestWebRTCChangeSDPState)] = x => new GenericMessage { MessageId = 164, ChangeSDPState = (RequestWebRTCChangeSDPState)x };

            callbacks[165] = (x, y) => processRequestUnreadMessagesCountCallback(x.GetUnreadMessagesCount, y);
            intToMessages[165] = x => x.GetUnreadMessagesCount;
            serializers[typeof(RequestUnreadMessagesCount)] = x => new GenericMessage { MessageId = 165, GetUnreadMessagesCount = (RequestUnreadMessagesCount)x };

            callbacks[166] = (x, y) => processRequestJoinCallsCallback(x.JoinCalls, y);
            intToMessages[166] = x => x.JoinCalls;
            serializers[typeof(RequestJoinCalls)] = x => new GenericMessage { MessageId = 166, JoinCalls = (RequestJoinCalls)x };

            callbacks[167] = (x, y) => processRequestControlCallRecordingCallback(x.RecordingControl, y);
            intToMessages[167] = x => x.RecordingControl;
            serializers[typeof(RequestControlCallRecording)] = x => new GenericMessage { MessageId = 167, RecordingControl = (RequestControlCallRecording)x };

            // Id 168 abbreviates its property to ChangeWCPassword for
            // RequestChangeWebClientPassword.
            callbacks[168] = (x, y) => processRequestChangeWebClientPasswordCallback(x.ChangeWCPassword, y);
            intToMessages[168] = x => x.ChangeWCPassword;
            serializers[typeof(RequestChangeWebClientPassword)] = x => new GenericMessage { MessageId = 168, ChangeWCPassword = (RequestChangeWebClientPassword)x };

            callbacks[169] = (x, y) => processRequestUpdateFavoritesCallback(x.UpdateFavorites, y);
            intToMessages[169] = x => x.UpdateFavorites;
            serializers[typeof(RequestUpdateFavorites)] = x => new GenericMessage { MessageId = 169, UpdateFavorites = (RequestUpdateFavorites)x };

            callbacks[170] = (x, y) => processRequestContactsByRefCallback(x.GetContactsByRef, y);
            intToMessages[170] = x => x.GetContactsByRef;
            serializers[typeof(RequestContactsByRef)] = x => new GenericMessage { MessageId = 170, GetContactsByRef = (RequestContactsByRef)x };

            callbacks[171] = (x, y) => processRequestCleanExtensionCallback(x.CleanExtension, y);
            intToMessages[171] = x => x.CleanExtension;
            serializers[typeof(RequestCleanExtension)] = x => new GenericMessage { MessageId = 171, CleanExtension = (RequestCleanExtension)x };

            callbacks[172] = (x, y) => processRequestAssignExtensionCallback(x.AssignExtension, y);
            intToMessages[172] = x => x.AssignExtension;
            serializers[typeof(RequestAssignExtension)] = x => new GenericMessage { MessageId = 172, AssignExtension = (RequestAssignExtension)x };

            callbacks[173] = (x, y) => processRequestSetWakeupCallCallback(x.SetWakeupCall, y);
            intToMessages[173] = x => x.SetWakeupCall;
            serializers[typeof(RequestSetWakeupCall)] = x => new GenericMessage { MessageId = 173, SetWakeupCall = (RequestSetWakeupCall)x };

            callbacks[174] = (x, y) => processRequestDeleteWakeupCallCallback(x.DeleteWakeupCall, y);
            intToMessages[174] = x => x.DeleteWakeupCall;
            serializers[typeof(RequestDeleteWakeupCall)] = x => new GenericMessage { MessageId = 174, DeleteWakeupCall = (RequestDeleteWakeupCall)x };

            callbacks[175] = (x, y) => processRequestGetWakeupCallsCallback(x.GetWakeupCalls, y);
            intToMessages[175] = x => x.GetWakeupCalls;
            serializers[typeof(RequestGetWakeupCalls)] = x => new GenericMessage { MessageId = 175, GetWakeupCalls = (RequestGetWakeupCalls)x };

            // Id 176 puts RequestOneTimeLogin in GetOneTimeLogin, and ResponseOneTimeLogin at 231
            // uses OneTimeLogin.
            callbacks[176] = (x, y) => processRequestOneTimeLoginCallback(x.GetOneTimeLogin, y);
            intToMessages[176] = x => x.GetOneTimeLogin;
            serializers[typeof(RequestOneTimeLogin)] = x => new GenericMessage { MessageId = 176, GetOneTimeLogin = (RequestOneTimeLogin)x };

            callbacks[177] = (x, y) => processRequestUpdatePushSubscriptionsCallback(x.UpdatePushSubscriptions, y);
            intToMessages[177] = x => x.UpdatePushSubscriptions;
            serializers[typeof(RequestUpdatePushSubscriptions)] = x => new GenericMessage { MessageId = 177, UpdatePushSubscriptions = (RequestUpdatePushSubscriptions)x };

            // Id 178 carries PushSubscriptionData, a type without the Request prefix, in
            // RefreshSubscription. The payload type and the property share no words here.
            callbacks[178] = (x, y) => processPushSubscriptionDataCallback(x.RefreshSubscription, y);
            intToMessages[178] = x => x.RefreshSubscription;
            serializers[typeof(PushSubscriptionData)] = x => new GenericMessage { MessageId = 178, RefreshSubscription = (PushSubscriptionData)x };

            callbacks[179] = (x, y) => processRequestSendChatFileCallback(x.SendChatFile, y);
            intToMessages[179] = x => x.SendChatFile;
            serializers[typeof(RequestSendChatFile)] = x => new GenericMessage { MessageId = 179, SendChatFile = (RequestSendChatFile)x };

            // Id 180 carries ChatTyping in UserTypingChat. It is another lower-band entry whose
            // type lacks the Request prefix.
            callbacks[180] = (x, y) => processChatTypingCallback(x.UserTypingChat, y);
            intToMessages[180] = x => x.UserTypingChat;
            serializers[typeof(ChatTyping)] = x => new GenericMessage { MessageId = 180, UserTypingChat = (ChatTyping)x };

            // Id 181 stores a ConferenceState in UpdateWebMeetingParticipants. The override is
            // named after the type, processConferenceStateCallback, not after the property.
            callbacks[181] = (x, y) => processConferenceStateCallback(x.UpdateWebMeetingParticipants, y);
            intToMessages[181] = x => x.UpdateWebMeetingParticipants;
            serializers[typeof(ConferenceState)] = x => new GenericMessage { MessageId = 181, UpdateWebMeetingParticipants = (ConferenceState)x };

            callbacks[182] = (x, y) => processRequestBlacklistAnonymousCallback(x.BlockAnonymous, y);
            intToMessages[182] = x => x.BlockAnonymous;
            serializers[typeof(RequestBlacklistAnonymous)] = x => new GenericMessage { MessageId = 182, BlockAnonymous = (RequestBlacklistAnonymous)x };

            callbacks[183] = (x, y) => processRequestDisconnectAnonymousCallback(x.DisconnectAnonymous, y);
            intToMessages[183] = x => x.DisconnectAnonymous;
            serializers[typeof(RequestDisconnectAnonymous)] = x => new GenericMessage { MessageId = 183, DisconnectAnonymous = (RequestDisconnectAnonymous)x };

            callbacks[184] = (x, y) => processRequestGetRecordingsCallback(x.GetRecordings, y);
            intToMessages[184] = x => x.GetRecordings;
            serializers[typeof(RequestGetRecordings)] = x => new GenericMessage { MessageId = 184, GetRecordings = (RequestGetRecordings)x };

            callbacks[185] = (x, y) => processRequestDeleteRecordingCallback(x.DeleteRecording, y);
            intToMessages[185] = x => x.DeleteRecording;
            serializers[typeof(RequestDeleteRecording)] = x => new GenericMessage { MessageId = 185, DeleteRecording = (RequestDeleteRecording)x };

            callbacks[186] = (x, y) => processRequestUpdateConversationCallback(x.UpdateConversation, y);
            intToMessages[186] = x => x.UpdateConversation;
            serializers[typeof(RequestUpdateConversation)] = x => new GenericMessage { MessageId = 186, UpdateConversation = (RequestUpdateConversation)x };

            callbacks[187] = (x, y) => processRequestTransferChatToCallback(x.TransferChatTo, y);
            intToMessages[187] = x => x.TransferChatTo;
            serializers[typeof(RequestTransferChatTo)] = x => new GenericMessage { MessageId = 187, TransferChatTo = (RequestTransferChatTo)x };

            callbacks[188] = (x, y) => processRequestAgentTakesOverChatCallback(x.AgentTakesOverChat, y);
            intToMessages[188] = x => x.AgentTakesOverChat;
            serializers[typeof(RequestAgentTakesOverChat)] = x => new GenericMessage { MessageId = 188, AgentTakesOverChat = (RequestAgentTakesOverChat)x };

            callbacks[189] = (x, y) => processRequestCreateConversationCallback(x.CreateConversation, y);
            intToMessages[189] = x => x.CreateConversation;
            serializers[typeof(RequestCreateConversation)] = x => new GenericMessage { MessageId = 189, CreateConversation = (RequestCreateConversation)x };

            callbacks[190] = (x, y) => processRequestSendChatMessageToConversationCallback(x.SendMessageToConversation, y);
            intToMessages[190] = x => x.SendMessageToConversation;
            serializers[typeof(RequestSendChatMessageToConversation)] = x => new GenericMessage { MessageId = 190, SendMessageToConversation = (RequestSendChatMessageToConversation)x };

            callbacks[191] = (x, y) => processRequestChatRatingCallback(x.SendChatRating, y);
            intToMessages[191] = x => x.SendChatRating;
            serializers[typeof(RequestChatRating)] = x => new GenericMessage { MessageId = 191, SendChatRating = (RequestChatRating)x };

            // Id 192 is the highest in the lower band. Ids 193 to 199 get no entries from this
            // constructor.
            callbacks[192] = (x, y) => processRequestUpdateUserSettingsCallback(x.UpdateUserSettings, y);
            intToMessages[192] = x => x.UpdateUserSettings;
            serializers[typeof(RequestUpdateUserSettings)] = x => new GenericMessage { MessageId = 192, UpdateUserSettings = (RequestUpdateUserSettings)x };

            // The upper band starts at 200. LoginInfo goes into LoginResponse, which pairs by name
            // with LoginRequest at 100, yet the two are independent entries with no link in code.
            callbacks[200] = (x, y) => processLoginInfoCallback(x.LoginResponse, y);
            intToMessages[200] = x => x.LoginResponse;
            serializers[typeof(LoginInfo)] = x => new GenericMessage { MessageId = 200, LoginResponse = (LoginInfo)x };

            // Id 201 stores MyExtensionInfo in the short property MyInfo, while the lower band's
            // id 102 uses GetMyInfo.
            callbacks[201] = (x, y) => processMyExtensionInfoCallback(x.MyInfo, y);
            intToMessages[201] = x => x.MyInfo;
            serializers[typeof(MyExtensionInfo)] = x => new GenericMessage { MessageId = 201, MyInfo = (MyExtensionInfo)x };

            callbacks[202] = (x, y) => processResponseLookupCallback(x.LookupResult, y);
            intToMessages[202] = x => x.LookupResult;
            serializers[typeof(ResponseLookup)] = x => new GenericMessage { MessageId = 202, LookupResult = (ResponseLookup)x };

            callbacks[203] = (x, y) => processResponseFileCallback(x.FileResult, y);
            intToMessages[203] = x => x.FileResult;
            serializers[typeof(ResponseFile)] = x => new GenericMessage { MessageId = 203, FileResult = (ResponseFile)x };

            callbacks[204] = (x, y) => processResponseCallHistoryCallback(x.CallHistory, y);
            intToMessages[204] = x => x.CallHistory;
            serializers[typeof(ResponseCallHistory)] = x => new GenericMessage { MessageId = 204, CallHistory = (ResponseCallHistory)x };

            callbacks[205] = (x, y) => processResponseCallHistoryCountCallback(x.CallHistoryCount, y);
            intToMessages[205] = x => x.CallHistoryCount;
            serializers[typeof(ResponseCallHistoryCount)] = x => new GenericMessage { MessageId = 205, CallHistoryCount = (ResponseCallHistoryCount)x };

            callbacks[206] = (x, y) => processResponseGetExtensionsCallback(x.Extensions, y);
            intToMessages[206] = x => x.Extensions;
            serializers[typeof(ResponseGetExtensions)] = x => new GenericMessage { MessageId = 206, Extensions = (ResponseGetExtensions)x };

            // Id 207 carries ResponseAcknowledge in Acknowledge. Like every upper-band entry it
            // gets a handler too, so an envelope with this id is dispatched to an override just as
            // requests are.
            callbacks[207] = (x, y) => processResponseAcknowledgeCallback(x.Acknowledge, y);
            intToMessages[207] = x => x.Acknowledge;
            serializers[typeof(ResponseAcknowledge)] = x => new GenericMessage { MessageId = 207, Acknowledge = (ResponseAcknowledge)x };

            // Ids 208 and 211 to 213 use type names without a Response prefix (Groups, Queues,
            // Parkings, IVRs), each stored in a property with an Info suffix.
            callbacks[208] = (x, y) => processGroupsCallback(x.GroupsInfo, y);
            intToMessages[208] = x => x.GroupsInfo;
            serializers[typeof(Groups)] = x => new GenericMessage { MessageId = 208, GroupsInfo = (Groups)x };

            callbacks[209] = (x, y) => processResponseMyMessagesCallback(x.MyChatMessages, y);
            intToMessages[209] = x => x.MyChatMessages;
            serializers[typeof(ResponseMyMessages)] = x => new GenericMessage { MessageId = 209, MyChatMessages = (ResponseMyMessages)x };

            callbacks[210] = (x, y) => processResponseSystemParametersCallback(x.SystemParameters, y);
            intToMessages[210] = x => x.SystemParameters;
            serializers[typeof(ResponseSystemParameters)] = x => new GenericMessage { MessageId = 210, SystemParameters = (ResponseSystemParameters)x };

            callbacks[211] = (x, y) => processQueuesCallback(x.QueuesInfo, y);
            intToMessages[211] = x => x.QueuesInfo;
            serializers[typeof(Queues)] = x => new GenericMessage { MessageId = 211, QueuesInfo = (Queues)x };

            callbacks[212] = (x, y) => processParkingsCallback(x.ParkingsInfo, y);
            intToMessages[212] = x => x.ParkingsInfo;
            serializers[typeof(Parkings)] = x => new GenericMessage { MessageId = 212, ParkingsInfo = (Parkings)x };

            callbacks[213] = (x, y) => processIVRsCallback(x.IVRsInfo, y);
            intToMessages[213] = x => x.IVRsInfo;
            serializers[typeof(IVRs)] = x => new GenericMessage { MessageId = 213, IVRsInfo = (IVRs)x };

            // Id 214 stores ResponseConnectionAccessRights in ConnectionCapabilityMask. The
            // property name describes its content differently from the type, so both names are
            // needed when tracing it.
            callbacks[214] = (x, y) => processResponseConnectionAccessRightsCallback(x.ConnectionCapabilityMask, y);
            intToMessages[214] = x => x.ConnectionCapabilityMask;
            serializers[typeof(ResponseConnectionAccessRights)] = x => new GenericMessage { MessageId = 214, ConnectionCapabilityMask = (ResponseConnectionAccessRights)x };

            // Ids 215 and 217 carry change events in properties ending in Event. They are
            // registered exactly like replies, with no separate mechanism.
            callbacks[215] = (x, y) => processResponseExtensionsChangedCallback(x.ExtensionsChangedEvent, y);
            intToMessages[215] = x => x.ExtensionsChangedEvent;
            serializers[typeof(ResponseExtensionsChanged)] = x => new GenericMessage { MessageId = 215, ExtensionsChangedEvent = (ResponseExtensionsChanged)x };

            callbacks[216] = (x, y) => processResponseGetFolderCallback(x.GetFolderResponse, y);
            intToMessages[216] = x => x.GetFolderResponse;
            serializers[typeof(ResponseGetFolder)] = x => new GenericMessage { MessageId = 216, GetFolderResponse = (ResponseGetFolder)x };

            callbacks[217] = (x, y) => processResponsePhonebookChangedCallback(x.PhonebookChangedEvent, y);
            intToMessages[217] = x => x.PhonebookChangedEvent;
            serializers[typeof(ResponsePhonebookChanged)] = x => new GenericMessage { MessageId = 217, PhonebookChangedEvent = (ResponsePhonebookChanged)x };

            callbacks[218] = (x, y) => processResponseServerTimeCallback(x.ServerTimeResponse, y);
            intToMessages[218] = x => x.ServerTimeResponse;
            serializers[typeof(ResponseServerTime)] = x => new GenericMessage { MessageId = 218, ServerTimeResponse = (ResponseServerTime)x };

            callbacks[219] = (x, y) => processConferencesCallback(x.ActiveConferences, y);
            intToMessages[219] = x => x.ActiveConferences;
            serializers[typeof(Conferences)] = x => new GenericMessage { MessageId = 219, ActiveConferences = (Conferences)x };

            callbacks[220] = (x, y) => processResponseMyChatPartiesCallback(x.MyChatParties, y);
            intToMessages[220] = x => x.MyChatParties;
            serializers[typeof(ResponseMyChatParties)] = x => new GenericMessage { MessageId = 220, MyChatParties = (ResponseMyChatParties)x };

            callbacks[221] = (x, y) => processResponseGetMyRightsCallback(x.MyRights, y);
            intToMessages[221] = x => x.MyRights;
            serializers[typeof(ResponseGetMyRights)] = x => new GenericMessage { MessageId = 221, MyRights = (ResponseGetMyRights)x };

            callbacks[222] = (x, y) => processResponseGreetingsCallback(x.Greetings, y);
            intToMessages[222] = x => x.Greetings;
            serializers[typeof(ResponseGreetings)] = x => new GenericMessage { MessageId = 222, Greetings = (ResponseGreetings)x };

            callbacks[223] = (x, y) => processResponseQueueCallsCallback(x.QueueCalls, y);
            intToMessages[223] = x => x.QueueCalls;
            serializers[typeof(ResponseQueueCalls)] = x => new GenericMessage { MessageId = 223, QueueCalls = (ResponseQueueCalls)x };

            // Id 224 is followed by 226. Id 225 receives no entries from this constructor.
            callbacks[224] = (x, y) => processWebMeetingsCallback(x.ActiveWebMeetings, y);
            intToMessages[224] = x => x.ActiveWebMeetings;
            serializers[typeof(WebMeetings)] = x => new GenericMessage { MessageId = 224, ActiveWebMeetings = (WebMeetings)x };

            callbacks[226] = (x, y) => processResponseWebMeetingPrivateRoomCallback(x.PrivateRoom, y);
            intToMessages[226] = x => x.PrivateRoom;
            serializers[typeof(ResponseWebMeetingPrivateRoom)] = x => new GenericMessage { MessageId = 226, PrivateRoom = (ResponseWebMeetingPrivateRoom)x };

            // The property webRTCEndpoint starts with a lowercase letter, like registerWebRTC at
            // 163, and must keep that exact casing.
            callbacks[227] = (x, y) => processMyWebRTCEndpointCallback(x.webRTCEndpoint, y);
            intToMessages[227] = x => x.webRTCEndpoint;
            serializers[typeof(MyWebRTCEndpoint)] = x => new GenericMessage { MessageId = 227, webRTCEndpoint = (MyWebRTCEndpoint)x };

            callbacks[228] = (x, y) => processResponseWebRTCChangeSDPStateCallback(x.ChangeSDPStateResponse, y);
            intToMessages[228] = x => x.ChangeSDPStateResponse;
            serializers[typeof(ResponseWebRTCChangeSDPState)] = x => new GenericMessage { MessageId = 228, ChangeSDPStateResponse = (ResponseWebRTCChangeSDPState)x };

            callbacks[229] = (x, y) => processResponseUnreadMessagesCountCallback(x.UnreadMessagesCount, y);
            intToMessages[229] = x => x.UnreadMessagesCount;
            serializers[typeof(ResponseUnreadMessagesCount)] = x => new GenericMessage { MessageId = 229, UnreadMessagesCount = (ResponseUnreadMessagesCount)x };

            callbacks[230] = (x, y) => processResponseWakeupCallsCallback(x.WakeupCalls, y);
            intToMessages[230] = x => x.WakeupCalls;
            serializers[typeof(ResponseWakeupCalls)] = x => new GenericMessage { MessageId = 230, WakeupCalls = (ResponseWakeupCalls)x };

            callbacks[231] = (x, y) => processResponseOneTimeLoginCallback(x.OneTimeLogin, y);
            intToMessages[231] = x => x.OneTimeLogin;
            serializers[typeof(ResponseOneTimeLogin)] = x => new GenericMessage { MessageId = 231, OneTimeLogin = (ResponseOneTimeLogin)x };

            // Ids 232 and 233 carry Notification-prefixed types. The upper band mixes Response,
            // Notification and unprefixed types under one numbering.
            callbacks[232] = (x, y) => processNotificationChatFileProgressCallback(x.ChatFileProgress, y);
            intToMessages[232] = x => x.ChatFileProgress;
            serializers[typeof(NotificationChatFileProgress)] = x => new GenericMessage { MessageId = 232, ChatFileProgress = (NotificationChatFileProgress)x };

            callbacks[233] = (x, y) => processNotificationC2CStateCallback(x.C2cState, y);
            intToMessages[233] = x => x.C2cState;
            serializers[typeof(NotificationC2CState)] = x => new GenericMessage { MessageId = 233, C2cState = (NotificationC2CState)x };

            // Id 234 is one of the few blocks where the property name, ResponseRecordings, matches
            // the payload type name exactly.
            callbacks[234] = (x, y) => processResponseRecordingsCallback(x.ResponseRecordings, y);
            intToMessages[234] = x => x.ResponseRecordings;
            serializers[typeof(ResponseRecordings)] = x => new GenericMessage { MessageId = 234, ResponseRecordings = (ResponseRecordings)x };

            callbacks[235] = (x, y) => processNotificationConversationRemovedCallback(x.ConversationRemoved, y);
            intToMessages[235] = x => x.ConversationRemoved;
            serializers[typeof(NotificationConversationRemoved)] = x => new GenericMessage { MessageId = 235, ConversationRemoved = (NotificationConversationRemoved)x };

            callbacks[236] = (x, y) => processResponseConversationInfoCallback(x.ConversationInfo, y);
            intToMessages[236] = x => x.ConversationInfo;
            serializers[typeof(ResponseConversationInfo)] = x => new GenericMessage { MessageId = 236, ConversationInfo = (ResponseConversationInfo)x };

            callbacks[237] = (x, y) => processNotificationChatTransferredCallback(x.ChatTransferred, y);
            intToMessages[237] = x => x.ChatTransferred;
            serializers[typeof(NotificationChatTransferred)] = x => new GenericMessage { MessageId = 237, ChatTransferred = (NotificationChatTransferred)x };

            callbacks[238] = (x, y) => processNotificationChatRatingCallback(x.ChatRating, y);
            intToMessages[238] = x => x.ChatRating;
            serializers[typeof(NotificationChatRating)] = x => new GenericMessage { MessageId = 238, ChatRating = (NotificationChatRating)x };

            // Id 239 is the last registration. AnonymousSessionClosed goes into AnonymousClosed,
            // and no later id is given an entry here.
            callbacks[239] = (x, y) => processAnonymousSessionClosedCallback(x.AnonymousClosed, y);
            intToMessages[239] = x => x.AnonymousClosed;
            serializers[typeof(AnonymousSessionClosed)] = x => new GenericMessage { MessageId = 239, AnonymousClosed = (AnonymousSessionClosed)x };

        }

        // User definied processors
        public abstract Task<IExtensible> processLoginCallback(Login message, params object[] args);
        /// <summary>
        /// Override for id 101, receiving the envelope's LogoutRequest. args is whatever the
        /// handler's second lambda parameter supplied; this class never inspects it.
        /// </summary>
        public abstract Task<IExtensible> processLogoutCallback(Logout message, params object[] args);
        /// <summary>
        /// Override for id 102, receiving GetMyInfo. The handler is not async and returns this Task
        /// without awaiting it, so the override may complete later and its exceptions stay in the
        /// Task.
        /// </summary>
        public abstract Task<IExtensible> processRequestMyInfoCallback(RequestMyInfo message, params object[] args);
        /// <summary>
        /// Override for id 103, receiving the ChangeStatus property.
        /// </summary>
        public abstract Task<IExtensible> processRequestChangeStatusCallback(RequestChangeStatus message, params object[] args);
        /// <summary>
        /// Override for id 104, receiving LookupContact. Nothing upstream checks that the property
        /// is set, so a null message must be expected.
        /// </summary>
        public abstract Task<IExtensible> processRequestLookupContactCallback(RequestLookupContact message, params object[] args);
        /// <summary>
        /// Override for id 105, fed from the GetFile property.
        /// </summary>
        public abstract Task<IExtensible> processRequestGetFileCallback(RequestGetFile message, params object[] args);
        /// <summary>
        /// Override for id 106, fed from GetCallHistory. It is separate from the count variant at
        /// 107.
        /// </summary>
        public abstract Task<IExtensible> processRequestCallHistoryCallback(RequestCallHistory message, params object[] args);
        /// <summary>
        /// Override for id 107, fed from GetCallHistoryCount.
        /// </summary>
        public abstract Task<IExtensible> processRequestCallHistoryCountCallback(RequestCallHistoryCount message, params object[] args);
        /// <summary>
        /// Override for id 108, given the single object held in UpdateFwdProfiles.
        /// </summary>
        public abstract Task<IExtensible> processRequestUpdateFwdProfileCallback(RequestUpdateFwdProfile message, params object[] args);
        /// <summary>
        /// Override for id 109, fed from GetExtensions.
        /// </summary>
        public abstract Task<IExtensible> processRequestGetExtensionsCallback(RequestGetExtensions message, params object[] args);
        /// <summary>
        /// Override for id 110, fed from SendChatMessage. It is distinct from id 190, which sends
        /// to a conversation.
        /// </summary>
        public abstract Task<IExtensible> processRequestSendChatMessageCallback(RequestSendChatMessage message, params object[] args);
        /// <summary>
        /// Override for id 111, fed from GetMyMessages. Id 162 uses a separate override for the
        /// last-messages variant.
        /// </summary>
        public abstract Task<IExtensible> processRequestGetMyMessagesCallback(RequestGetMyMessages message, params object[] args);
        /// <summary>
        /// Override for id 112, receiving the MessagesReceived property.
        /// </summary>
        public abstract Task<IExtensible> processRequestSetChatReceivedCallback(RequestSetChatReceived message, params object[] args);
        /// <summary>
        /// Override for id 113, fed from PutFile.
        /// </summary>
        public abstract Task<IExtensible> processRequestPutFileCallback(RequestPutFile message, params object[] args);
        /// <summary>
        /// Override for id 114, receiving the SetVMRead property.
        /// </summary>
        public abstract Task<IExtensible> processRequestSetVoiceMailHeardCallback(RequestSetVoiceMailHeard message, params object[] args);
        /// <summary>
        /// Override for id 115, fed from DropCall.
        /// </summary>
        public abstract Task<IExtensible> processRequestDropCallCallback(RequestDropCall message, params object[] args);
        public abstract Task<IExtensible> processRequestDivertCallCallback(RequestDivertCall message, params object[] args);
        public abstract Task<IExtensible> processRequestPickupCallCallback(RequestPickupCall message, params object[] args);
        /// <summary>
        /// Override for id 118, fed from TransferCall.
        /// </summary>
        public abstract Task<IExtensible> processRequestTransferCallCallback(RequestTransferCall message, params object[] args);
        /// <summary>
        /// Override for id 119, fed from MakeCall.
        /// </summary>
        public abstract Task<IExtensible> processRequestMakeCallCallback(RequestMakeCall message, params object[] args);
        public abstract Task<IExtensible> processRequestUpdateContactCallback(RequestUpdateContact message, params object[] args);
        public abstract Task<IExtensible> processRequestChangeConferenceCallback(RequestChangeConference message, params object[] args);
        /// <summary>
        /// Override for id 122, fed from GetSystemParameters.
        /// </summary>
        public abstract Task<IExtensible> processRequestGetSystemParametersCallback(RequestGetSystemParameters message, params object[] args);
        public abstract Task<IExtensible> processRequestBargeInCallCallback(RequestBargeInCall message, params object[] args);
        /// <summary>
        /// Override for id 124, receiving the GetAccessRights property.
        /// </summary>
        public abstract Task<IExtensible> processRequestConnectionAccessRightsCallback(RequestConnectionAccessRights message, params object[] args);
        public abstract Task<IExtensible> processRequestResetMyMissedCallsCallback(RequestResetMyMissedCalls message, params object[] args);
        /// <summary>
        /// Override for id 126, receiving DeleteVM.
        /// </summary>
        public abstract Task<IExtensible> processRequestDeleteVoiceMailCallback(RequestDeleteVoiceMail message, params object[] args);
        public abstract Task<IExtensible> processRequestPlayVoiceMailCallback(RequestPlayVoiceMail message, params object[] args);
        /// <summary>
        /// Override for id 128, receiving GetFolderRequest.
        /// </summary>
        public abstract Task<IExtensible> processRequestGetFolderCallback(RequestGetFolder message, params object[] args);
        public abstract Task<IExtensible> processRequestDeleteFileCallback(RequestDeleteFile message, params object[] args);
        /// <summary>
        /// Override for id 130, receiving PlayRec.
        /// </summary>
        public abstract Task<IExtensible> processRequestPlayRecordingCallback(RequestPlayRecording message, params object[] args);
        /// <summary>
        /// Override for id 131, receiving ServerTimeRequest.
        /// </summary>
        public abstract Task<IExtensible> processRequestServerTimeCallback(RequestServerTime message, params object[] args);
        public abstract Task<IExtensible> processRequestSetQueueStatusCallback(RequestSetQueueStatus message, params object[] args);
        /// <summary>
        /// Override for id 133, receiving ScheduleConferenceRequest.
        /// </summary>
        public abstract Task<IExtensible> processRequestUpsertScheduledConferenceCallback(RequestUpsertScheduledConference message, params object[] args);
        /// <summary>
        /// Override for id 134, receiving GetSchedule.
        /// </summary>
        public abstract Task<IExtensible> processRequestGetConferenceScheduleCallback(RequestGetConferenceSchedule message, params object[] args);
        public abstract Task<IExtensible> processRequestCreateConferenceScheduleTemplateCallback(RequestCreateConferenceScheduleTemplate message, params object[] args);
        public abstract Task<IExtensible> processRequestJoinCallParticipantsToConferenceCallback(RequestJoinCallParticipantsToConference message, params object[] args);
        public abstract Task<IExtensible> processRequestRecordCallCallback(RequestRecordCall message, params object[] args);
        public abstract Task<IExtensible> processRequestMyChatPartiesCallback(RequestMyChatParties message, params object[] args);
        public abstract Task<IExtensible> processRequestDeleteChatCallback(RequestDeleteChat message, params object[] args);
        public abstract Task<IExtensible> processRequestGetMyRightsCallback(RequestGetMyRights message, params object[] args);
        public abstract Task<IExtensible> processRequestGetGreetingsCallback(RequestGetGreetings message, params object[] args);
        public abstract Task<IExtensible> processRequestSetGreetingsCallback(RequestSetGreetings message, params object[] args);
        public abstract Task<IExtensible> processRequestPlayVMGreetingOnPhoneCallback(RequestPlayVMGreetingOnPhone message, params object[] args);
        public abstract Task<IExtensible> processRequestRecordVMGreetingFromPhoneCallback(RequestRecordVMGreetingFromPhone message, params object[] args);
        public abstract Task<IExtensible> processRequestQueueCallsCallback(RequestQueueCalls message, params object[] args);
        public abstract Task<IExtensible> processRequestQueueCallsCountCallback(RequestQueueCallsCount message, params object[] args);
        public abstract Task<IExtensible> processRequestSetQueueCallDataCallback(RequestSetQueueCallData message, params object[] args);
        public abstract Task<IExtensible> processRequestDeleteCallHistoryCallback(RequestDeleteCallHistory message, params object[] args);
        /// <summary>
        /// Override for id 149, fed from SetQueueCallDataBulk. It is kept apart from the
        /// single-item override at 147.
        /// </summary>
        public abstract Task<IExtensible> processRequestSetQueueCallDataBulkCallback(RequestSetQueueCallDataBulk message, params object[] args);
        public abstract Task<IExtensible> processRequestUpdateWebRtcInboundRulesCallback(RequestUpdateWebRtcInboundRules message, params object[] args);
        public abstract Task<IExtensible> processRequestWelcomeEmailCallback(RequestWelcomeEmail message, params object[] args);
        public abstract Task<IExtensible> processRequestAutoAnswerConnectionCallback(RequestAutoAnswerConnection message, params object[] args);
        /// <summary>
        /// Override for id 153, receiving the UpsertWebMeeting property. It is named after the
        /// WebMeetingState type rather than the property.
        /// </summary>
        public abstract Task<IExtensible> processWebMeetingStateCallback(WebMeetingState message, params object[] args);
        public abstract Task<IExtensible> processRequestGetWebMeetingsCallback(RequestGetWebMeetings message, params object[] args);
        /// <summary>
        /// Override for id 157, the first lower-band id after the jump past 155 and 156.
        /// </summary>
        public abstract Task<IExtensible> processRequestPutWebMeetingReportsCallback(RequestPutWebMeetingReports message, params object[] args);
        public abstract Task<IExtensible> processRequestWebMeetingPrivateRoomCallback(RequestWebMeetingPrivateRoom message, params object[] args);
        public abstract Task<IExtensible> processRequestWebMeetingErrorCallback(RequestWebMeetingError message, params object[] args);
        public abstract Task<IExtensible> processRequestWmReinviteOrganizerCallback(RequestWmReinviteOrganizer message, params object[] args);
        public abstract Task<IExtensible> processRequestSetSharedBlfsCallback(RequestSetSharedBlfs message, params object[] args);
        public abstract Task<IExtensible> processRequestGetMyLastMessagesCallback(RequestGetMyLastMessages message, params object[] args);
        /// <summary>
        /// Override for id 163, fed from the lowercase registerWebRTC property.
        /// </summary>
        public abstract Task<IExtensible> processRequestRegisterWebRTCEndpointCallback(RequestRegisterWebRTCEndpoint message, params object[] args);
        public abstract Task<IExtensible> processRequestWebRTCChangeSDPStateCallback(RequestWebRTCChangeSDPState message, params object[] args);
        public abstract Task<IExtensible> processRequestUnreadMessagesCountCallback(RequestUnreadMessagesCount message, params object[] args);
        public abstract Task<IExtensible> processRequestJoinCallsCallback(RequestJoinCalls message, params object[] args);
        public abstract Task<IExtensible> processRequestControlCallRecordingCallback(RequestControlCallRecording message, params object[] args);
        /// <summary>
        /// Override for id 168, receiving ChangeWCPassword.
        /// </summary>
        public abstract Task<IExtensible> processRequestChangeWebClientPasswordCallback(RequestChangeWebClientPassword message, params object[] args);
        public abstract Task<IExtensible> processRequestUpdateFavoritesCallback(RequestUpdateFavorites message, params object[] args);
        public abstract Task<IExtensible> processRequestContactsByRefCallback(RequestContactsByRef message, params object[] args);
        public abstract Task<IExtensible> processRequestCleanExtensionCallback(RequestCleanExtension message, params object[] args);
        public abstract Task<IExtensible> processRequestAssignExtensionCallback(RequestAssignExtension message, params object[] args);
        public abstract Task<IExtensible> processRequestSetWakeupCallCallback(RequestSetWakeupCall message, params object[] args);
        public abstract Task<IExtensible> processRequestDeleteWakeupCallCallback(RequestDeleteWakeupCall message, params object[] args);
        public abstract Task<IExtensible> processRequestGetWakeupCallsCallback(RequestGetWakeupCalls message, params object[] args);
        public abstract Task<IExtensible> processRequestOneTimeLoginCallback(RequestOneTimeLogin message, params object[] args);
        public abstract Task<IExtensible> processRequestUpdatePushSubscriptionsCallback(RequestUpdatePushSubscriptions message, params object[] args);
        /// <summary>
        /// Override for id 178, receiving RefreshSubscription.
        /// </summary>
        public abstract Task<IExtensible> processPushSubscriptionDataCallback(PushSubscriptionData message, params object[] args);
        public abstract Task<IExtensible> processRequestSendChatFileCallback(RequestSendChatFile message, params object[] args);
        /// <summary>
        /// Override for id 180, receiving UserTypingChat.
        /// </summary>
        public abstract Task<IExtensible> processChatTypingCallback(ChatTyping message, params object[] args);
        /// <summary>
        /// Override for id 181, receiving UpdateWebMeetingParticipants.
        /// </summary>
        public abstract Task<IExtensible> processConferenceStateCallback(ConferenceState message, params object[] args);
        public abstract Task<IExtensible> processRequestBlacklistAnonymousCallback(RequestBlacklistAnonymous message, params object[] args);
        public abstract Task<IExtensible> processRequestDisconnectAnonymousCallback(RequestDisconnectAnonymous message, params object[] args);
        public abstract Task<IExtensible> processRequestGetRecordingsCallback(RequestGetRecordings message, params object[] args);
        public abstract Task<IExtensible> processRequestDeleteRecordingCallback(RequestDeleteRecording message, params object[] args);
        public abstract Task<IExtensible> processRequestUpdateConversationCallback(RequestUpdateConversation message, params object[] args);
        public abstract Task<IExtensible> processRequestTransferChatToCallback(RequestTransferChatTo message, params object[] args);
        public abstract Task<IExtensible> processRequestAgentTakesOverChatCallback(RequestAgentTakesOverChat message, params object[] args);
        public abstract Task<IExtensible> processRequestCreateConversationCallback(RequestCreateConversation message, params object[] args);
        public abstract Task<IExtensible> processRequestSendChatMessageToConversationCallback(RequestSendChatMessageToConversation message, params object[] args);
        public abstract Task<IExtensible> processRequestChatRatingCallback(RequestChatRating message, params object[] args);
        /// <summary>
        /// Override for id 192, the last of the lower band.
        /// </summary>
        public abstract Task<IExtensible> processRequestUpdateUserSettingsCallback(RequestUpdateUserSettings message, params object[] args);
        /// <summary>
        /// Override for id 200, the first of the upper band, receiving LoginResponse. It is invoked
        /// through the same handler table as the requests, so the subclass must implement it even
        /// if it never expects this id.
        /// </summary>
        public abstract Task<IExtensible> processLoginInfoCallback(LoginInfo message, params object[] args);
        /// <summary>
        /// Override for id 201, receiving the MyInfo property.
        /// </summary>
        public abstract Task<IExtensible> processMyExtensionInfoCallback(MyExtensionInfo message, params object[] args);
        public abstract Task<IExtensible> processResponseLookupCallback(ResponseLookup message, params object[] args);
        public abstract Task<IExtensible> processResponseFileCallback(ResponseFile message, params object[] args);
        public abstract Task<IExtensible> processResponseCallHistoryCallback(ResponseCallHistory message, params object[] args);
        public abstract Task<IExtensible> processResponseCallHistoryCountCallback(ResponseCallHistoryCount message, params object[] args);
        public abstract Task<IExtensible> processResponseGetExtensionsCallback(ResponseGetExtensions message, params object[] args);
        /// <summary>
        /// Override for id 207, receiving Acknowledge. It returns a Task of IExtensible like every
        /// other processor.
        /// </summary>
        public abstract Task<IExtensible> processResponseAcknowledgeCallback(ResponseAcknowledge message, params object[] args);
        /// <summary>
        /// Override for id 208, receiving GroupsInfo.
        /// </summary>
        public abstract Task<IExtensible> processGroupsCallback(Groups message, params object[] args);
        public abstract Task<IExtensible> processResponseMyMessagesCallback(ResponseMyMessages message, params object[] args);
        public abstract Task<IExtensible> processResponseSystemParametersCallback(ResponseSystemParameters message, params object[] args);
        public abstract Task<IExtensible> processQueuesCallback(Queues message, params object[] args);
        public abstract Task<IExtensible> processParkingsCallback(Parkings message, params object[] args);
        public abstract Task<IExtensible> processIVRsCallback(IVRs message, params object[] args);
        /// <summary>
        /// Override for id 214, receiving ConnectionCapabilityMask.
        /// </summary>
        public abstract Task<IExtensible> processResponseConnectionAccessRightsCallback(ResponseConnectionAccessRights message, params object[] args);
        public abstract Task<IExtensible> processResponseExtensionsChangedCallback(ResponseExtensionsChanged message, params object[] args);
        /// <summary>
        /// Override for id 216, receiving GetFolderResponse.
        /// </summary>
        public abstract Task<IExtensible> processResponseGetFolderCallback(ResponseGetFolder message, params object[] args);
        public abstract Task<IExtensible> processResponsePhonebookChangedCallback(ResponsePhonebookChanged message, params object[] args);
        /// <summary>
        /// Override for id 218, receiving ServerTimeResponse.
        /// </summary>
        public abstract Task<IExtensible> processResponseServerTimeCallback(ResponseServerTime message, params object[] args);
        /// <summary>
        /// Override for id 219, receiving ActiveConferences.
        /// </summary>
        public abstract Task<IExtensible> processConferencesCallback(Conferences message, params object[] args);
        public abstract Task<IExtensible> processResponseMyChatPartiesCallback(ResponseMyChatParties message, params object[] args);
        public abstract Task<IExtensible> processResponseGetMyRightsCallback(ResponseGetMyRights message, params object[] args);
        public abstract Task<IExtensible> processResponseGreetingsCallback(ResponseGreetings message, params object[] args);
        public abstract Task<IExtensible> processResponseQueueCallsCallback(ResponseQueueCalls message, params object[] args);
        /// <summary>
        /// Override for id 224, receiving ActiveWebMeetings.
        /// </summary>
        public abstract Task<IExtensible> processWebMeetingsCallback(WebMeetings message, params object[] args);
        /// <summary>
        /// Override for id 226, the first upper-band id after the jump past 225, receiving
        /// PrivateRoom.
        /// </summary>
        public abstract Task<IExtensible> processResponseWebMeetingPrivateRoomCallback(ResponseWebMeetingPrivateRoom message, params object[] args);
        /// <summary>
        /// Override for id 227, fed from the lowercase webRTCEndpoint property.
        /// </summary>
        public abstract Task<IExtensible> processMyWebRTCEndpointCallback(MyWebRTCEndpoint message, params object[] args);
        /// <summary>
        /// Override for id 228, receiving ChangeSDPStateResponse.
        /// </summary>
        public abstract Task<IExtensible> processResponseWebRTCChangeSDPStateCallback(ResponseWebRTCChangeSDPState message, params object[] args);
        public abstract Task<IExtensible> processResponseUnreadMessagesCountCallback(ResponseUnreadMessagesCount message, params object[] args);
        public abstract Task<IExtensible> processResponseWakeupCallsCallback(ResponseWakeupCalls message, params object[] args);
        public abstract Task<IExtensible> processResponseOneTimeLoginCallback(ResponseOneTimeLogin message, params object[] args);
        public abstract Task<IExtensible> processNotificationChatFileProgressCallback(NotificationChatFileProgress message, params object[] args);
        /// <summary>
        /// Override for id 233, receiving the C2cState property, whose casing differs from the
        /// type's C2C.
        /// </summary>
        public abstract Task<IExtensible> processNotificationC2CStateCallback(NotificationC2CState message, params object[] args);
        /// <summary>
        /// Override for id 234, receiving ResponseRecordings, whose name matches its type.
        /// </summary>
        public abstract Task<IExtensible> processResponseRecordingsCallback(ResponseRecordings message, params object[] args);
        public abstract Task<IExtensible> processNotificationConversationRemovedCallback(NotificationConversationRemoved message, params object[] args);
        public abstract Task<IExtensible> processResponseConversationInfoCallback(ResponseConversationInfo message, params object[] args);
        public abstract Task<IExtensible> processNotificationChatTransferredCallback(NotificationChatTransferred message, params object[] args);
        public abstract Task<IExtensible> processNotificationChatRatingCallback(NotificationChatRating message, params object[] args);
        /// <summary>
        /// Override for id 239, the highest registered id, receiving AnonymousClosed.
        /// </summary>
        public abstract Task<IExtensible> processAnonymousSessionClosedCallback(AnonymousSessionClosed message, params object[] args);

    }

}
