using System;
using System.Collections.Generic;
using MyPhone.Notifications;
using _soldeLin.Model;
using _soldeLin.ViewModel;

namespace _soldeLin.Helpers
{
    /// <summary>
    /// What a plug-in or a view asks the dial pad to do with one of the user's calls.
    /// </summary>
    public enum MyCallActionType
    {
        Show,
        Activate,
        PickUp,
        Hold,
        Mute,
        SendDTMF,
        Drop,
        Divert,
        DivertToVoiceMail,
        Transfer,
        AttendedTransfer,
        CompleteTransfer,
        CancelTransfer
    }

    /// <summary>
    /// Carries the call (by its id), the action and the action's argument (a destination, a
    /// hold flag, DTMF digits or activate options).
    /// </summary>
    public class MyCallActionEventArgs : EventArgs
    {
        public MyCallActionEventArgs(string callId, MyCallActionType actionType, object param)
        {
            CallId = callId;
            ActionType = actionType;
            Param = param;
        }

        public MyCallActionEventArgs(MyPhoneLocalConnection localConnection, MyCallActionType actionType, object param)
            : this(localConnection?.CallIdStr, actionType, param)
        {
        }

        public string CallId { get; private set; }
        public MyCallActionType ActionType { get; private set; }
        public object Param { get; private set; }
    }

    /// <summary>
    /// A contact group added to or deleted from the presence list.
    /// </summary>
    public class PresenceInfoChangedEventArgs : EventArgs
    {
        public PresenceInfoChangedEventArgs(IContactGroup localGroup, ActionType action)
        {
            LocalGroup = localGroup;
            Action = action;
        }

        public IContactGroup LocalGroup { get; private set; }
        public ActionType Action { get; private set; }
    }

    /// <summary>
    /// The numbers to call into a new private conference.
    /// </summary>
    public class PrivateConferenceMembersEventArgs : EventArgs
    {
        public PrivateConferenceMembersEventArgs(List<string> conferenceMembers)
        {
            ConferenceMembers = conferenceMembers;
        }

        public List<string> ConferenceMembers { get; private set; }
    }

    /// <summary>
    /// The extension to open a chat with.
    /// </summary>
    public class ChatParticipantEventArgs : EventArgs
    {
        public ChatParticipantEventArgs(string extensionNumber, string displayName, string bridgeNumber)
        {
            ExtensionNumber = extensionNumber;
            DisplayName = displayName;
            BridgeNumber = bridgeNumber;
        }

        public string ExtensionNumber { get; private set; }
        public string DisplayName { get; private set; }
        public string BridgeNumber { get; private set; }
    }

    /// <summary>
    /// The extensions to open a group chat with (number to display name).
    /// </summary>
    public class GroupChatParticipantEventArgs : EventArgs
    {
        public GroupChatParticipantEventArgs(IDictionary<string, string> participants)
        {
            Participants = participants;
        }

        public IDictionary<string, string> Participants { get; private set; }
    }

    /// <summary>
    /// The user's new chat status.
    /// </summary>
    public class ChatStatusEventArgs : EventArgs
    {
        public ChatStatusEventArgs(ChatStatusType chatStatus)
        {
            ChatStatus = chatStatus;
        }

        public ChatStatusType ChatStatus { get; private set; }
    }
}
