/*
 * Contract for data that can be cleared, loaded from a channel, or given one protobuf
 * notification.
 */
namespace _soldeLin.Interfaces
{
    using MyPhoneClientChannelNet.PublicAPI;

    public interface IDataChanged
    {
        void Clear();

        void LoadDataFromChannel(IMyPhoneClientChannel channel);

        void ProcessNotification(IMyPhoneClientChannel channel, ProtoBuf.IExtensible message);
    }
}
