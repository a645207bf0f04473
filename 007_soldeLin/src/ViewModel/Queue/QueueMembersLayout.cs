using _soldeLin.Interfaces;

namespace _soldeLin.ViewModel.Queue
{
    /// <summary>
    /// The members part of a saved queue panel layout (the "Members" element of a placeholder).
    /// No member column width is read or written by the views, so it holds nothing yet.
    /// </summary>
    public class QueueMembersLayout : BaseNotifyPropertyChanged
    {
    }
}
