using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace CRMPluginUtils
{
    /// <summary>
    /// P/Invoke wrapper of the Windows IP helper's TCP table (iphlpapi.dll); ManagedIpHelper turns
    /// its rows into managed TcpRow objects.
    /// </summary>
    public static class IpHelper
    {
        public const int AF_INET = 2;

        public enum TcpTableType
        {
            BasicListener,
            BasicConnections,
            BasicAll,
            OwnerPidListener,
            OwnerPidConnections,
            OwnerPidAll,
            OwnerModuleListener,
            OwnerModuleConnections,
            OwnerModuleAll
        }

        /// <summary>
        /// One connection with its owning process; the ports are in network byte order in the
        /// first two bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TcpRow
        {
            public TcpState state;
            public uint localAddr;
            public byte localPort1;
            public byte localPort2;
            public byte localPort3;
            public byte localPort4;
            public uint remoteAddr;
            public byte remotePort1;
            public byte remotePort2;
            public byte remotePort3;
            public byte remotePort4;
            public int owningPid;
        }

        /// <summary>
        /// Row count followed by the rows; only the first row is declared, the rest follow it in
        /// memory.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TcpTable
        {
            public uint length;
            public TcpRow row;
        }

        /// <summary>
        /// Returns 0 on success; with a too small buffer it returns an error and sets
        /// tcpTableLength to the size needed.
        /// </summary>
        [DllImport("iphlpapi.dll", SetLastError = true)]
        public static extern uint GetExtendedTcpTable(System.IntPtr tcpTable, ref int tcpTableLength, bool sort, int ipVersion, TcpTableType tcpTableType, int reserved);
    }
}
