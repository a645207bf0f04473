/*
 * Checks how CallStatusList.GetCallStatus applies server connection pushes according to their
 * Action. Inserted creates a status. Updated changes that same object and leaves fields the push
 * lacks as they were. Deleted returns the status marked Finished and removes it from the list. A
 * status can also be found by the tag string the connection carried.
 */
using _soldeLin;
using MyPhone.Notifications;
using MyPhonePlugins;
using Xunit;
using CallState = MyPhonePlugins.CallState;

namespace soldeLin.Tests
{
    /// <summary>
    /// The call status plug-ins see: the server's connection pushes applied to CallStatusList.
    /// </summary>
    public class PluginCallStatusTests
    {
        [Fact]
        public void ConnectionPushesBecomeThePluginsCallStatus()
        {
            var list = new CallStatusList();

            // The tag given here is the string used later to look the call up.
            var call = list.GetCallStatus(new LocalConnection
            {
                Action = ActionType.Inserted, Id = 5, State = LocalConnectionState.Ringing, IsIncoming = true,
                OtherPartyCallerId = "200", tag3cx = "tag-5"
            });
            Assert.Equal(CallState.Ringing, call.State);
            Assert.True(call.Incoming);

            // an edit changes only what it carries
            var edited = list.GetCallStatus(new LocalConnection
            {
                Action = ActionType.Updated, Id = 5, State = LocalConnectionState.Connected, OriginatorType = DnType.Queue
            });
            // The same instance is returned. Connected becomes Talking, the Queue originator type
            // is carried over, and the number from the insert stays.
            Assert.Same(call, edited);
            Assert.Equal(CallState.Talking, call.State);
            Assert.Equal(OriginatorType.Queue, call.OriginatorType);
            Assert.Equal("200", call.OtherPartyNumber);
            Assert.Same(call, list.GetCallStatus("tag-5"));

            // Once the connection is deleted the list is empty, and a later update for Id 5 finds
            // nothing and returns null.
            var removed = list.GetCallStatus(new LocalConnection { Action = ActionType.Deleted, Id = 5 });
            Assert.Equal(CallState.Finished, removed.State);
            Assert.Empty(list.GetCallStatusList());
            Assert.Null(list.GetCallStatus(new LocalConnection { Action = ActionType.Updated, Id = 5, State = LocalConnectionState.Connected }));
        }

        [Fact]
        public void ConnectionBeingSetUpIsSetup()
        {
            // WaitingForNewParty is reported as Setup, and IsIncoming false gives an outgoing
            // call.
            var call = new CallStatusList().GetCallStatus(new LocalConnection
            {
                Action = ActionType.Inserted, Id = 1, State = LocalConnectionState.WaitingForNewParty, IsIncoming = false
            });
            Assert.Equal(CallState.Setup, call.State);
            Assert.False(call.Incoming);
        }
    }
}
