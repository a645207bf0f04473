/*
 * Declares presence combined from many IUserPresenceInfo entries, which are added and removed one
 * at a time. A source keyed by extension number hands these objects out and accepts the same add
 * and remove calls. Listeners subscribe and unsubscribe per extension.
 */
using MyPhone.Notifications;
using System.Windows.Media;

namespace _soldeLin.ViewModel
{
    public interface IForwardingProfile
    {
        string Status { get; }
        string CombinedStatusForSearch { get; }
    }

    public interface IDistinctUserPresence
    {
        IForwardingProfile Profile { get; }
        bool IsBusy { get; }
        bool IsRinging { get; }
        bool IsRegistered { get; }
        ImageSource StatusImage { get; }
        
        bool HasAnyPresence();
        void AddPresence(IUserPresenceInfo presence);
        void RemovePresence(IUserPresenceInfo presence);

    }


    public interface IDistinctUserPresenceSource
    {
        void Subscribe(string extensionNumber, IDistictUserPresenceChangedListener listener);
        IDistinctUserPresence GetDistinctUser(string extensionNumber);
        void AddPresence(IUserPresenceInfo presence);
        void RemovePresence(IUserPresenceInfo presence);

        void Clear();
        /// <summary>
        /// Unsubscribe takes the same extension and listener pair that was passed to Subscribe.
        /// </summary>
        void Unsubscribe(string extensionNumber, IDistictUserPresenceChangedListener listener);
    }
}
