/*
 * Holds one chat conversation's state for display, with change notices for bound views. Both
 * constructors end in SetParties: one takes an id and a comma-joined party string, the other the
 * server's ChatPartyInfo through Update. SetParties resolves each distinct party key through the
 * presence source's GetOrAddFake, so a number no group holds still gets a participant entry.
 * Setting LastMessage may change IsAnonymousSessionActive and notifies the properties derived from
 * it. The unread count and flag are plain settable state.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MyPhone.Notifications;
using DateTime = System.DateTime;
using _soldeLin.Interfaces;
using _soldeLin.MyPhoneClient.Presence;

namespace _soldeLin.ViewModel.Chat
{
    /// <summary>
    /// One conversation of the chat list: who takes part, its last message and how many messages
    /// the user has not read.
    /// </summary>
    public class ChatMessageHistory : BaseNotifyPropertyChanged, IChatMessageHistory
    {
        private bool _hasUnreadChatMessages;
        private ChatMessage _lastMessage;
        private int _newMessagesCount;
        private bool _isAnonymousSessionActive;
        private ChatParticipants _participants;
        private string _party;
        private bool _isAnonymous;

        public ChatMessageHistory(int id, string party, IUserPresenceInfoSource source)
        {
            Id = id;
            // This constructor never marks the chat anonymous and keeps the party string as given.
            SetParties(party, SplitParty(party), false, source);
        }

        public ChatMessageHistory(ChatPartyInfo info, IUserPresenceInfoSource source)
        {
            // A missing conversation id becomes 0.
            Id = info.IdConversation ?? 0;
            Update(info, source);
        }

        public int Id { get; private set; }

        /// <summary>
        /// The parties' keys (extension, or extension@bridge) joined with commas.
        /// </summary>
        public string Party
        {
            get { return _party; }
        }

        public string PartyNew
        {
            // A non-empty PartyNew on the last message wins over the stored party string.
            get { return _lastMessage != null && !string.IsNullOrEmpty(_lastMessage.PartyNew) ? _lastMessage.PartyNew : _party; }
        }

        public ChatParticipants Participants
        {
            get { return _participants; }
        }

        /// <summary>
        /// A conversation with one other party.
        /// </summary>
        public bool IsSingleChat
        {
            // Counts participants other than the signed-in user, so [me, 101] gives 1 and is
            // single, while [me, 101, 102] gives 2 and is not; a chat holding only the user is
            // single too.
            get { return _participants.Count(x => !ChatMessagesVM.IsMyUserPresence(x)) <= 1; }
        }

        /// <summary>
        /// A visitor from outside the phone system (web chat).
        /// </summary>
        public bool IsAnonymous
        {
            get { return _isAnonymous; }
        }

        public bool IsAnonymousSessionActive
        {
            get { return _isAnonymousSessionActive; }
            set { SetField(ref _isAnonymousSessionActive, value, "IsAnonymousSessionActive"); }
        }

        public bool HasUnreadChatMessages
        {
            get { return _hasUnreadChatMessages; }
            set { SetField(ref _hasUnreadChatMessages, value, "HasUnreadChatMessages"); }
        }

        public int NewMessagesCount
        {
            get { return _newMessagesCount; }
            set
            {
                // NewMessagesCountString derives from the count, so it is notified along with it
                // when SetField reports true.
                if (SetField(ref _newMessagesCount, value, "NewMessagesCount"))
                    OnPropertyChanged("NewMessagesCountString");
            }
        }

        public string NewMessagesCountString
        {
            // A count of 3 shows "3"; a count of 0 shows an empty string, so no badge text
            // appears.
            get { return _newMessagesCount > 0 ? _newMessagesCount.ToString() : string.Empty; }
        }

        public ChatMessage LastMessage
        {
            get { return _lastMessage; }
            set
            {
                _lastMessage = value;
                // Only a message that carries IsAnonymousActive changes the session state; a null
                // message or one without the flag keeps the previous value.
                if (value != null && value.IsAnonymousActive.HasValue)
                    IsAnonymousSessionActive = value.IsAnonymousActive.Value;
                // These properties all read _lastMessage, so each needs its own notice.
                OnPropertyChanged("LastMessage");
                OnPropertyChanged("LastMessageDateTime");
                OnPropertyChanged("LastMessageText");
                OnPropertyChanged("LastMessageTime");
                OnPropertyChanged("PartyNew");
            }
        }

        public DateTime LastMessageDateTime
        {
            // The stored time is converted to local time; a missing message or time gives
            // DateTime.MinValue.
            get { return _lastMessage == null || _lastMessage.Time == null ? DateTime.MinValue : ((DateTime)_lastMessage.Time).ToLocalTime(); }
        }

        public string LastMessageText
        {
            get
            {
                if (_lastMessage == null)
                    return string.Empty;
                // A file sent without text is listed by its file name.
                if (_lastMessage.File != null && string.IsNullOrEmpty(_lastMessage.Message))
                    return _lastMessage.File.FileName;
                return _lastMessage.Message ?? string.Empty;
            }
        }

        /// <summary>
        /// The time for a message of today, else the date.
        /// </summary>
        public string LastMessageTime
        {
            get
            {
                if (_lastMessage == null)
                    return string.Empty;
                var time = LastMessageDateTime;
                // A message at 09:15 today shows as a short time, and one from yesterday as a
                // short date.
                return time.Date == DateTime.Today ? time.ToShortTimeString() : time.ToShortDateString();
            }
        }

        /// <summary>
        /// Takes the conversation's parties as the server describes them.
        /// </summary>
        public void Update(ChatPartyInfo info, IUserPresenceInfoSource source)
        {
            // Recipient 101 on bridge 7 becomes the key "101@7"; recipients without an extension
            // number are skipped.
            var keys = info.Recipients
                .Where(r => r.Recipient != null && !string.IsNullOrEmpty(r.Recipient.ExtNumber))
                .Select(r => ChatMessagesVM.BuildPartyFromNumber(r.Recipient.ExtNumber, r.Recipient.BridgeNumber))
                .ToList();
            // With no usable recipients, the keys come from the comma-separated Party string.
            if (keys.Count == 0)
                keys = SplitParty(info.Party);
            // An IsExternal of null counts as not anonymous.
            SetParties(info.Party, keys, info.IsExternal == true, source);
        }

        private void SetParties(string party, IEnumerable<string> keys, bool isAnonymous, IUserPresenceInfoSource source)
        {
            // A null party string is rebuilt from the keys, so Party is never null.
            _party = party ?? string.Join(",", keys);
            _isAnonymous = isAnonymous;
            // Duplicate keys are dropped before lookup, so each party appears once among the
            // participants.
            var users = keys.Distinct().Select(source.GetOrAddFake).ToList();
            _participants = new ChatParticipants(new Collection<UserPresenceInfo>(users));
            OnPropertyChanged("Party");
            OnPropertyChanged("PartyNew");
            OnPropertyChanged("Participants");
            OnPropertyChanged("IsSingleChat");
            OnPropertyChanged("IsAnonymous");
        }

        private static List<string> SplitParty(string party)
        {
            // " 101, ,102@7" gives ["101", "102@7"], and a null string gives an empty list.
            return (party ?? string.Empty).Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
        }
    }
}
