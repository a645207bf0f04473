/*
 * Exposes three call-state flags, On methods that take event-argument objects for view, outgoing
 * call, conference, group chat, chat and chat block changes, and a lookup that returns the active
 * profile row.
 */
using System;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;

namespace _soldeLin
{
    public interface IBiz
    {
        bool IsInTransfer { get; }

        bool IsCTIEstablishedNotInTransfer { get; }

        bool IsProfilesUsingCTI { get; }

        void OnControlInViewChanged(ControlInViewEventArgs e);

        void OnOutgoingCallChanged(OutgoingCallEventArgs e);

        void OnStartPrivateConference(PrivateConferenceMembersEventArgs e);

        void OnStartGroupChat(GroupChatParticipantEventArgs e);

        void OnStartChat(ChatParticipantEventArgs e);

        AccountsData.ProfileInfoRow GetActiveProfile();

        void OnChatBlockedExtensionsChanged(String chatBlockedExtensions);
    }
}
