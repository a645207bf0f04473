/*
 * Drives TunnelWrapper through its life cycle. init registers the bridges and gives each one a
 * local SIP port. start and stop report every bridge's state to the callback. An init that fails
 * leaves the wrapper unable to start.
 */
using System.Collections.Generic;
using EvriLix;
using Xunit;

namespace EvriLix.Tests
{
    public class TunnelWrapperTests
    {
        class Recorder : Callback
        {
            /// <summary>
            /// Records every onState call in arrival order; the lock keeps the list consistent if
            /// callbacks come on other threads.
            /// </summary>
            public readonly List<(int bridge, int status)> States = new List<(int, int)>();
            public void onState(int bridgeId, int status) { lock (States) States.Add((bridgeId, status)); }
        }

        static EVRILIXBRIDGE Bridge(int id)
        {
            return new EVRILIXBRIDGE { nBridgeID = id, szBridgeName = "line" + id, szServerAddr = "127.0.0.1", nServerPort = 5090, szPassword = "pw" };
        }

        [Fact]
        public void StartIsRefusedBeforeInit()
        {
            using (var tunnel = new TunnelWrapper())
                Assert.False(tunnel.start(false));
        }

        [Fact]
        public void BridgesGetLocalPortsAndReportStatesAcrossStopAndStart()
        {
            var recorder = new Recorder();
            using (var tunnel = new TunnelWrapper())
            {
                Assert.True(tunnel.init(new[] { Bridge(1), Bridge(2) }, recorder, ""));
                int port1 = tunnel.getLocalSIPPort(1), port2 = tunnel.getLocalSIPPort(2);
                Assert.True(port1 > 0 && port2 > 0 && port1 != port2);
                // A bridge id that was not passed to init gets port 0.
                Assert.Equal(0, tunnel.getLocalSIPPort(3));

                Assert.True(tunnel.start(false));
                // Starting again while already running succeeds but reports nothing, so only two
                // RUNNING entries are recorded.
                Assert.True(tunnel.start(false));
                Assert.Equal(new[] { (1, CTunnelLibrary.BRIDGE_RUNNING), (2, CTunnelLibrary.BRIDGE_RUNNING) }, recorder.States);

                Assert.True(tunnel.stop());
                Assert.True(tunnel.start(false));
                // GetRange(2, 4) skips the first start's two entries. Stop reports STOPPED for
                // each bridge in id order, then the restart reports RUNNING again.
                Assert.Equal(new[] { (1, CTunnelLibrary.BRIDGE_STOPPED), (2, CTunnelLibrary.BRIDGE_STOPPED), (1, CTunnelLibrary.BRIDGE_RUNNING), (2, CTunnelLibrary.BRIDGE_RUNNING) },
                    recorder.States.GetRange(2, 4));
                // A bridge keeps the same local port across a stop and a start.
                Assert.Equal(port1, tunnel.getLocalSIPPort(1));
            }
        }

        [Fact]
        public void FailedReinitRefusesStart()
        {
            using (var tunnel = new TunnelWrapper())
            {
                Assert.True(tunnel.init(new[] { Bridge(1) }, new Recorder(), null));
                // A duplicate bridge id makes init fail. The earlier successful setup is then gone
                // too: start is refused and bridge 1 has no port.
                Assert.False(tunnel.init(new[] { Bridge(1), Bridge(1) }, new Recorder(), null));
                Assert.False(tunnel.start(false));
                Assert.Equal(0, tunnel.getLocalSIPPort(1));
            }
        }
    }
}
