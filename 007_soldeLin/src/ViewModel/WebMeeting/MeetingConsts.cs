/*
 * Names the two meeting kinds and gathers the fixed strings of the meeting service protocol:
 * method names, element names, sharing-type values, the XML declaration and one-letter feature
 * codes. Every member of WebMeetingConsts is const, so C# copies each value into the calling code
 * at compile time. Changing one means rebuilding every assembly that uses it, and each value has
 * to match what the other side of the exchange sends and expects.
 */
namespace _soldeLin.ViewModel.WebMeeting
{
    /// <summary>
    /// Declaration order gives WebMeetingClient the value 0, so it is the default of an unset
    /// WebMeetingType; inserting a member before WebRTC shifts the later values.
    /// </summary>
    public enum WebMeetingType
    {
        WebMeetingClient,
        WebRTC
    }

    public static class WebMeetingConsts
    {
        /// <summary>
        /// Names of the service methods. Most are lower case, but MethodCreateMasterKey keeps a
        /// capital K; the exact spelling is the value, so keep it when editing.
        /// </summary>
        public const string MethodCreateMasterKey = "createmasterKey";
        public const string MethodCreateKey = "createkey";
        public const string MethodRetrieveParticipants = "retrieveparticipants";
        public const string MethodFilelist = "meetingfilelist";
        public const string MethodRetrieveContacts = "retrievecontacts";
        public const string MethodMeetingList = "getmeetinglist";
        public const string MethodSetParameters = "setparameters";
        public const string MethodRetrieveMasterKeys = "retrievemasterkeys";
        public const string MethodDeleteKey = "deletekey";
        public const string MethodDisableKey = "disablekey";
        public const string MethodRetrieveMeetingDetails = "getmeetingdetails";
        public const string MethodGetParameters = "getparameters";
        public const string MethodGetPortalUsers = "getportalusers";
        public const string MethodGetUserInfo = "getuserinfo";
        public const string MethodSendMeetingInvite = "sendmeetinginvite";
        public const string MethodRemoveFile = "removefile";
        public const string MethodDeleteFile = "deletefile";
        public const string MethodUploadFile = "uploadfile";
        public const string MethodMaxfileSize = "maxfilesize";

        /// <summary>
        /// Element names used in the request and result documents.
        /// </summary>
        public const string ResultNodeName = "result";
        public const string FileNodeName = "file";
        public const string ErrorNodeName = "error";
        public const string MasterKeyNodeName = "masterkey";
        public const string SendInviteNodeName = "sendinvite";
        /// <summary>
        /// ParticipatKeyNodeName and KeyNodeName both hold "key", so one element name serves both
        /// constants.
        /// </summary>
        public const string ParticipatKeyNodeName = "key";
        public const string DescriptionNodeName = "description";
        public const string EmailNodeName = "email";
        public const string PlainNodeName = "name";
        public const string ActiveDocumentNodeName = "activedocument";
        public const string KeyNodeName = "key";
        public const string RequestNodeName = "request";
        public const string MeetingStartNodeName = "meetingstart";
        public const string MeetingDurationNodeName = "meetingduration";
        public const string MeetingTitleNodeName = "meetingtitle";
        public const string MeetingNeedAccountNodeName = "needaccount";
        public const string MeetingParticipantPropertiesNodeName = "part_properties";
        /// <summary>
        /// The organizer's element is plain "properties", while the participant's is
        /// "part_properties".
        /// </summary>
        public const string MeetingOrganizerPropertiesNodeName = "properties";
        public const string MeetingForceHostNodeName = "forcehost";
        public const string MeetingForceControllerNodeName = "forcecontroller";
        public const string LoginNodeName = "login";
        public const string MethodNodeName = "method";
        public const string PasswordNodeName = "password";
        public const string StartDateNodeName = "startdate";
        public const string DurationNodeName = "duration";
        public const string WebRTCNodeName = "webrtc";
        public const string TitleNodeName = "title";
        public const string LanguageNodeName = "language";
        public const string UserNameNodeName = "username";
        public const string UserIDNodeName = "userid";
        public const string ParametersNodeName = "parameters";
        public const string ParticipantNodeName = "participant";
        public const string OpenLinkUrlNodeName = "openlinkurl";

        public const string HashnameNodeName = "hashname";
        public const string FilenameNodeName = "filename";
        public const string SizeNodeName = "size";
        public const string DatetimeNodeName = "datetime";


        /// <summary>
        /// Element name for the sharing type, followed by its four text values.
        /// </summary>
        public const string MeetingSharingTypeNodeName = "sharingtype";
        public const string MeetingShareTypeNone = "none";
        public const string MeetingShareTypeWhiteBoard= "whiteboard";
        public const string MeetingShareTypeScreen = "screen";
        public const string MeetingShareTypeBrowser = "browser";

        public const string ContainerNodeName = "container";
        public const string XmlContainerType = "xml";
        /// <summary>
        /// In this verbatim string the doubled quotes become single quotes, so the value is the
        /// standard XML declaration for version 1.0 with UTF-8 encoding.
        /// </summary>
        public const string XmlRootElement = @"<?xml version=""1.0"" encoding=""UTF-8""?>";

        /// <summary>
        /// Distinct single-character codes for the audio, video and text-chat features.
        /// </summary>
        public const string AudioKey = "A";
        public const string VideoKey = "V";
        public const string TextChatKey = "T";

    }
}
