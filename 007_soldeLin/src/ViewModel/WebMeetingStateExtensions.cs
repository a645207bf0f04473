using MyPhone.Notifications;

namespace _soldeLin.ViewModel
{
    /// <summary>
    /// Copies of the server's web meeting state, to build a change on without touching the one
    /// held.
    /// </summary>
    public static class WebMeetingStateExtensions
    {
        /// <summary>
        /// A deep copy through the state's own protobuf contract.
        /// </summary>
        public static WebMeetingState Clone(this WebMeetingState state)
        {
            return ProtoBuf.Serializer.DeepClone(state);
        }
    }
}
