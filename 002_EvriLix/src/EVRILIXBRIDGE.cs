using System.Runtime.InteropServices;

namespace EvriLix
{
    /// <summary>
    /// One bridge handed to the tunnel library: the local SIP traffic of a line goes through it
    /// to the tunnel server.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EVRILIXBRIDGE
    {
        public int nBridgeID;
        public string szBridgeName;
        public string szServerAddr;
        public int nServerPort;
        public string szPassword;
    }
}
