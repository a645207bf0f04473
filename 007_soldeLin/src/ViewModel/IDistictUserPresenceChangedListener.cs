/*
 * Declares a callback that receives the changed distinct user presence.
 */
namespace _soldeLin.ViewModel
{
    public interface IDistictUserPresenceChangedListener
    {
        void OnChanged(IDistinctUserPresence presence);
    }
}
