/*
 * Declares one presence entry for an extension within a contact group. It holds names and numbers,
 * group and bridge, chat status with image and text, busy, ringing, DND and registration flags,
 * and the user's local connections. Update applies a GroupMember message, and
 * InvalidateStatusImage acts on the status image.
 */
using MyPhone.Notifications;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;

namespace _soldeLin.ViewModel
{
    public interface IUserPresenceInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// Typed as the interface itself, so an entry can return itself or another
        /// IUserPresenceInfo as its identity.
        /// </summary>
        IUserPresenceInfo Identity { get; }
        IContactGroup Group { get; }
        IForwardingProfile Profile { get; }
        
        string BridgeNumber { get; }
        ChatStatusType ChatStatus { get; }
        ImageSource ChatStatusImage { get; }
        string ChatStatusText { get; }
        string ChatStatusToolTip { get; }
        string ExtensionNumber { get; }
        string FirstName { get; }
        string LastName { get; }
        string FullName { get; }
        string EmailAddress { get; }
        string FullNameRev { get; }
        string DisplayName { get; }
        int GroupId { get; }
        GroupBridgeKey GroupKey { get; }
        string GroupName { get; }
        /// <summary>
        /// GroupNameOrder, IsBusy, Slot and SortMode are the only settable members.
        /// </summary>
        string GroupNameOrder { get; set; }
        int ID { get; }
        bool IsBusy { get; set; }
        bool IsRinging { get; }
        bool IsDND { get; }
        bool IsRegistered { get; }
        bool IsSipParticipant { get; }

        string MobileNumber { get; }        
        int Slot { get; set; }
        IEnumerable<MyPhone.Notifications.LocalConnection> LocalConnections { get; }
        ImageSource StatusImage { get; }
        bool StatusTemporarilyChanged { get; }
        string UniqueExtensionPath { get; }       

        bool IsEnabled { get; }

        void Update(GroupMember grpMember);
        void InvalidateStatusImage();       

        _soldeLin.Helpers.PresenceColumnOrder SortMode { get; set; }
    }
}
