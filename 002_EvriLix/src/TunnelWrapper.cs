using System;
using System.Runtime.InteropServices;

namespace EvriLix
{
    /// <summary>
    /// Receives bridge status reports; TunnelNotifyCallback passes it only the bridge id and
    /// status.
    /// </summary>
    public interface Callback
    {
        void onState(int bridgeId, int status);
    }

    public partial class TunnelWrapper : IDisposable
    {

        /// <summary>
        /// Matches TunnelNotifyCallback, whose name and description pointers are not forwarded.
        /// </summary>
        unsafe private delegate void TunnelNotifyCallbackDelegate(int bridgeId, int status, sbyte* bridgeName, sbyte* description);

        /// <summary>
        /// Set from InitializeTunnel's result by init or tunnelInit; start refuses to run while it
        /// is false.
        /// </summary>
        bool m_bInit;
        /// <summary>
        /// Lets repeated start calls return true without calling Run again; stop clears it.
        /// </summary>
        bool m_bStarted;
        Callback _localCallBack;

        /// <summary>
        /// The library instance is created and initialised here, before any init call, so every
        /// later method works on this same instance.
        /// </summary>
        public unsafe TunnelWrapper()
        {
            m_bInit = false;
            m_bStarted = false;
            theApp = new CTunnelLibrary();
            theApp.InitInstance();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool init(EVRILIXBRIDGE[] bridges, Callback callback, string debugAddr)  // register BRIVOLIA bridges in here
        {
             bool bres = InitializeTunnel(bridges, callback, debugAddr);
             m_bInit = bres;
             return bres;
        }

        unsafe public int getLocalSIPPort(int nBridgeID)
        {
            return theApp.GetIncomingPort(nBridgeID);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool start([MarshalAs(UnmanagedType.U1)] bool bWait) // start the tunnel.
        {
            // Calling start before a successful init returns false and leaves the tunnel
            // untouched.
            if (!m_bInit)
                return false;

             if (m_bStarted) 
                 return true;

             // The flag is set before Run is called.
             m_bStarted = true;
             theApp.Run();

             return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool stop() // stop the tunnel
        {
            // stop checks neither flag: it always signals exit, clears m_bStarted and reports
            // true.
            theApp.SignalExit();

            m_bStarted = false;
            return true;
        }

        unsafe void tunnelStart([MarshalAs(UnmanagedType.U1)] bool bWait) // start the tunnel.
        {
            // Unlike start, this calls Run without checking or setting m_bInit or m_bStarted.
            theApp.Run();
        }

        unsafe void tunnelStop() // stop the tunnel
        {
            theApp.SignalExit();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        bool tunnelInit(EVRILIXBRIDGE[] bridges, Callback callback, string debugAddr)  // register BRIVOLIA bridges in here
        {
            bool bres = InitializeTunnel(bridges, callback, debugAddr);
            m_bInit = bres;
            return bres;
        }

        unsafe int tunnelGetLocalSIPPort(int nBridgeID)
        {
            return theApp.GetIncomingPort(nBridgeID);
        }

        unsafe private void TunnelNotifyCallback(int nBridgeID, int nStatus, sbyte* pszBridgeName, sbyte* pszDescription)
        {
            // Reads the field once, so the null check and the call use the same reference.
            Callback callback = _localCallBack;
            if (callback != null)
                callback.onState(nBridgeID, nStatus);
        }

        public void Dispose()
        {
            // Standard dispose pattern: release through Dispose(true), then skip finalization.
            Dispose(true);
            GC.SuppressFinalize(this);
        }


    }
}
