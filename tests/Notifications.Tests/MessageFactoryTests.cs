/*
 * Checks MessageFactory with a ClientMessageProcessor: a request and a notification are
 * serialized, deserialized, and come back as their own types with their field values intact. It
 * also checks that bytes of a bare GenericMessage with MessageId 99999 deserialize to a
 * GenericMessage rather than to a specific type.
 */
using MyPhone.Notifications;
using Xunit;

namespace Notifications.Tests
{
    public class MessageFactoryTests
    {
        /// <summary>
        /// Uses a new factory on each call and passes the whole buffer as the length. Assert.IsType
        /// checks the exact runtime type and returns the value cast to T.
        /// </summary>
        private static T RoundTrip<T>(ProtoBuf.IExtensible message) where T : class
        {
            var factory = new MessageFactory(new ClientMessageProcessor());
            byte[] data = factory.Serialize(message);
            return Assert.IsType<T>(factory.Deserialize(data, data.Length));
        }

        [Fact]
        public void RequestAndNotificationTravelThroughGenericMessage()
        {
            var request = RoundTrip<RequestChangeStatus>(new RequestChangeStatus { ProfileId = 3, CustomMessage = "out", DND = true });
            Assert.Equal(3, request.ProfileId);
            Assert.Equal("out", request.CustomMessage);
            Assert.True(request.DND);

            var info = RoundTrip<MyExtensionInfo>(new MyExtensionInfo { Action = ActionType.FullUpdate, Number = "101", FirstName = "Ann", CurrentProfile = 2 });
            Assert.Equal(ActionType.FullUpdate, info.Action);
            Assert.Equal("101", info.Number);
            Assert.Equal("Ann", info.FirstName);
            Assert.Equal(2, info.CurrentProfile);
        }

        [Fact]
        public void UnregisteredMessageIdComesBackAsEnvelope()
        {
            var factory = new MessageFactory(new ClientMessageProcessor());
            byte[] data;
            using (var ms = new System.IO.MemoryStream())
            {
                // These bytes come straight from protobuf-net, not from the factory, with only
                // MessageId set.
                ProtoBuf.Serializer.Serialize(ms, new GenericMessage { MessageId = 99999 });
                data = ms.ToArray();
            }
            Assert.IsType<GenericMessage>(factory.Deserialize(data, data.Length));
        }
    }
}
