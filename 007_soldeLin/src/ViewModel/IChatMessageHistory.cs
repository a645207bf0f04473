/*
 * Declares one conversation entry for a chat list. It holds an Id, the parties, the last message
 * with its date and display text, an unread flag, a new-message count, and anonymous-session
 * state, and it raises property change notifications.
 */
using _soldeLin.ViewModel.Chat;
using MyPhone.Notifications;
using DateTime = System.DateTime;
using System;
using System.ComponentModel;

namespace _soldeLin.ViewModel
{
    public interface IChatMessageHistory : INotifyPropertyChanged
    {
        int Id { get; }
        bool HasUnreadChatMessages { get; set; }
        bool IsSingleChat { get; }
        ChatMessage LastMessage { get; set; }
        DateTime LastMessageDateTime { get; }
        string LastMessageText { get; }
        string LastMessageTime { get; }
        int NewMessagesCount { get; set; }
        string NewMessagesCountString { get; }
        ChatParticipants Participants { get; }
        string Party { get; }
        string PartyNew { get; }
        bool IsAnonymous { get; }
        bool IsAnonymousSessionActive { get; set; }
    }
}
