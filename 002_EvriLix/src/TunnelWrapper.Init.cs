/*
 * Sets up and shuts down the tunnel library held in theApp. InitializeTunnel stops a running
 * tunnel, stores the callback, clears the library's bridges, registers the notify callback and
 * adds the given bridges; if any bridge is refused, none are kept. Dispose stops a running tunnel
 * before ending the library instance.
 */
using System;
using System.Runtime.InteropServices;

namespace EvriLix
{
    public partial class TunnelWrapper
    {
        CTunnelLibrary theApp;

        // kept here so the function pointer handed to the library stays alive
        TunnelNotifyCallbackDelegate _notifyCallback;

        [return: MarshalAs(UnmanagedType.U1)]
        bool InitializeTunnel(EVRILIXBRIDGE[] bridges, Callback callback, string debugAddr)
        {
            if (m_bStarted)
                stop();

            _localCallBack = callback;
            theApp.RemoveAllBridges();
            // The callback is stored and the old bridges are removed before this check, so an
            // empty or null list still clears the previous setup.
            if (bridges == null || bridges.Length == 0)
                return false;

            unsafe
            {
                // The delegate is created once and reused by later calls, so the pointer
                // registered earlier stays valid.
                if (_notifyCallback == null)
                    _notifyCallback = new TunnelNotifyCallbackDelegate(TunnelNotifyCallback);
            }
            theApp.SetNotify(Marshal.GetFunctionPointerForDelegate(_notifyCallback), debugAddr);

            foreach (EVRILIXBRIDGE bridge in bridges)
            {
                if (!theApp.AddBridge(bridge.nBridgeID, bridge.szBridgeName, bridge.szServerAddr, bridge.nServerPort, bridge.szPassword))
                {
                    // If one bridge is refused, the ones already added are removed too, so the
                    // library never runs with only part of the list.
                    theApp.RemoveAllBridges();
                    return false;
                }
            }
            return true;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && theApp != null)
            {
                if (m_bStarted)
                    stop();
                theApp.ExitInstance();
                theApp = null;
            }
        }
    }
}
