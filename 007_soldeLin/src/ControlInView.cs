/*
 * Names each view the main window can show in its placeholder, grouped by area: dial pad,
 * presence, phone book, call history, voicemail, conferences and web meeting scheduling, and chat.
 */
namespace _soldeLin
{
    /// <summary>
    /// The views the main window shows in its placeholder (Helpers/MainWindowControlManager).
    /// </summary>
    public enum ControlInView
    {
        /// <summary>
        /// As the first member, None has the value 0, which is what an unset ControlInView field
        /// holds.
        /// </summary>
        None,
        DialPad,
        PresenceInfo,
        PresenceInfoPhoneOperations,
        PhoneBookContacts,
        CallHistory,
        CallHistoryInfoOperations,
        ContactInfoPhoneOperations,
        NewPhoneBookContact,
        VoiceMailInfo,
        VoiceMailInfoOperations,
        ConferencesMain,
        ConferenceParticipant,
        ConferenceParticipantExplicit,
        PrivateConferenceParticipants,
        ConferenceVideoSettings,
        ScheduleConference,
        CreateConference,
        WebScheduleConference,
        WebScheduleExplicit,
        WebScheduleChooseParticipants,
        WebScheduleDocuments,
        WebScheduleAdvancedSettings,
        NoChatMessages,
        ChatParticipantExtensions,
        ChatMessagesHistory
    }
}
