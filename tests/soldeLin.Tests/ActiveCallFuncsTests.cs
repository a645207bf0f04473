/*
 * Checks two parts of the active calls code. ActiveCallFuncs.IsBlindTransferAllowed is tested
 * against a call whose only connection has a given capability mask. ActiveCallsVM must keep a call
 * created by the extension's full update when a Groups full update from the local PBX follows. The
 * private Call is a minimal IActiveCallInfo with fixed property values and a real Connections
 * list. ActiveCallsVM receives a factory that wraps each LocalConnection in such a Call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using _soldeLin.MyPhoneClient.ActiveCalls;
using _soldeLin.ViewModel;
using MyPhone.Notifications;
using Xunit;
using DateTime = System.DateTime;

namespace soldeLin.Tests
{
    /// <summary>
    /// Blind transfer of an active call is offered from the server's capability bits (009's
    /// ConnectionCapabilities): divert or transfer, not pickup.
    /// </summary>
    public class ActiveCallFuncsTests
    {
        /// <summary>
        /// Each row gives a mask and the expected answer. The last row ORs Pickup and Drop, which
        /// has neither the Divert nor the Transfer bit, so transfer is refused.
        /// </summary>
        [Theory]
        [InlineData((int)ConnectionCapabilities.CC_Divert, true)]
        [InlineData((int)ConnectionCapabilities.CC_Transfer, true)]
        [InlineData((int)ConnectionCapabilities.CC_Pickup | (int)ConnectionCapabilities.CC_Drop, false)]
        public void BlindTransferFollowsDivertAndTransferBits(int mask, bool allowed)
        {
            var call = new Call();
            call.Connections.Add(new LocalConnection { Id = 1, CallCapabilitiesMask = mask });

            Assert.Equal(allowed, ActiveCallFuncs.IsBlindTransferAllowed(call));
        }

        [Fact]
        public void OwnCallStaysThroughAGroupFullUpdate()
        {
            // The view model calls this factory with a LocalConnection whenever it needs a call
            // object for it.
            var vm = new ActiveCallsVM(lc => { var call = new Call(); call.Connections.Add(lc); return call; });
            // Both the connection list and its item are full updates: one connection with Id 1 in
            // call 10.
            var own = new LocalConnections { Action = ActionType.FullUpdate };
            own.Items.Add(new LocalConnection { Action = ActionType.FullUpdate, Id = 1, CallId = 10 });
            vm.ACUpdate(new MyExtensionInfo { Action = ActionType.FullUpdate, Connections = own });

            // The Groups update carries no connections. The own call counts as kept only if
            // exactly one call remains.
            vm.ACUpdate(new Groups { Action = ActionType.FullUpdate, FromLocalPbx = true });

            Assert.Single(vm.ActiveCalls);
        }

        /// <summary>
        /// The events have empty accessors, so subscriptions are dropped. Update does nothing and
        /// Deleted always returns false, so only the connection list and the settable properties
        /// carry data.
        /// </summary>
        private class Call : IActiveCallInfo
        {
            public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }
            public event EventHandler IdentityChanged { add { } remove { } }
            public string CallDetails { get { return null; } }
            public string Callee { get; set; }
            public DnType CalleeType { get { return DnType.Extension; } }
            public string Caller { get; set; }
            public DnType CallerType { get { return DnType.Extension; } }
            public bool CanShow { get { return true; } }
            public List<LocalConnection> Connections { get; } = new List<LocalConnection>();
            public string Duration { get { return null; } }
            public bool IsMyCall { get { return false; } }
            public List<string> Participants { get { return null; } }
            public LocalConnectionState RawState { get; set; }
            public DateTime StartedAt { get; set; }
            public _soldeLin.MyPhoneClient.ActiveCalls.ActiveCallState State { get { return default(_soldeLin.MyPhoneClient.ActiveCalls.ActiveCallState); } }
            public bool Deleted(int id) { return false; }
            public void Dispose() { }
            public void Update(LocalConnection lc) { }
        }
    }
}
