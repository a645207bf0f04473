// Stand-in for the native SIP tunnel library (CTunnelLibrary) that 002_EvriLix's TunnelWrapper
// drives; the native library can't be had here. Each registered bridge gets a local SIP port
// (a UDP socket bound on loopback), and the bridge states are reported through the notify
// function pointer the wrapper registers, as the tunnel starts and stops. It carries no traffic
// to the tunnel server.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;

public class CTunnelLibrary
{
    public const int BRIDGE_STOPPED = 0;
    public const int BRIDGE_RUNNING = 1;

    // the wrapper's TunnelNotifyCallbackDelegate as the native side sees it
    unsafe delegate void NotifyProc(int bridgeId, int status, sbyte* bridgeName, sbyte* description);

    class Bridge
    {
        public int Id;
        public string Name;
        public string Server;
        public string Password;
        public Socket Local;
        public bool Running;
    }

    readonly object _lock = new object();
    readonly List<Bridge> _bridges = new List<Bridge>();
    NotifyProc _notify;
    IPEndPoint _debug;
    Socket _debugSocket;

    public bool InitInstance()
    {
        return true;
    }

    /// <summary>Where the states go: a notify function pointer, and optionally "host:port" for
    /// a copy of each state line as a UDP datagram.</summary>
    public void SetNotify(IntPtr notifyProc, string debugAddr)
    {
        lock (_lock)
        {
            _notify = null;
            if (notifyProc != IntPtr.Zero)
            {
                // Mono hands back the wrapper's own delegate for a pointer made from one
                Delegate proc = Marshal.GetDelegateForFunctionPointer(notifyProc, typeof(NotifyProc));
                _notify = proc as NotifyProc ?? (NotifyProc)Delegate.CreateDelegate(typeof(NotifyProc), proc.Target, proc.Method);
            }
            _debug = null;
            if (!String.IsNullOrEmpty(debugAddr))
            {
                string[] parts = debugAddr.Split(':');
                IPAddress address;
                int port;
                if (parts.Length == 2 && IPAddress.TryParse(parts[0], out address) && int.TryParse(parts[1], out port))
                    _debug = new IPEndPoint(address, port);
            }
        }
    }

    /// <summary>Registers a bridge to a tunnel server and opens its local SIP port. Refused for a
    /// repeated id, or without a server address and port.</summary>
    public bool AddBridge(int bridgeId, string name, string serverAddr, int serverPort, string password)
    {
        lock (_lock)
        {
            if (Find(bridgeId) != null || String.IsNullOrEmpty(serverAddr) || serverPort <= 0 || serverPort > 65535)
                return false;
            var local = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            local.Bind(new IPEndPoint(IPAddress.Loopback, 0));
            _bridges.Add(new Bridge { Id = bridgeId, Name = name ?? "", Server = serverAddr + ":" + serverPort, Password = password, Local = local });
            return true;
        }
    }

    /// <summary>Stops and drops every bridge, closing their local ports.</summary>
    public void RemoveAllBridges()
    {
        lock (_lock)
        {
            SignalExit();
            foreach (Bridge bridge in _bridges)
                bridge.Local.Close();
            _bridges.Clear();
        }
    }

    /// <summary>The local SIP port of a bridge, 0 for an unknown one.</summary>
    public int GetIncomingPort(int bridgeId)
    {
        lock (_lock)
        {
            Bridge bridge = Find(bridgeId);
            return bridge == null ? 0 : ((IPEndPoint)bridge.Local.LocalEndPoint).Port;
        }
    }

    public void Run()
    {
        lock (_lock)
        {
            foreach (Bridge bridge in _bridges)
            {
                if (bridge.Running)
                    continue;
                bridge.Running = true;
                Notify(bridge, BRIDGE_RUNNING, String.Format("local {0} to {1}", bridge.Local.LocalEndPoint, bridge.Server));
            }
        }
    }

    public void SignalExit()
    {
        lock (_lock)
        {
            foreach (Bridge bridge in _bridges)
            {
                if (!bridge.Running)
                    continue;
                bridge.Running = false;
                Notify(bridge, BRIDGE_STOPPED, "stopped");
            }
        }
    }

    public void ExitInstance()
    {
        lock (_lock)
        {
            RemoveAllBridges();
            _notify = null;
            if (_debugSocket != null)
                _debugSocket.Close();
            _debugSocket = null;
        }
    }

    Bridge Find(int bridgeId)
    {
        return _bridges.Find(b => b.Id == bridgeId);
    }

    unsafe void Notify(Bridge bridge, int status, string description)
    {
        if (_debug != null)
        {
            if (_debugSocket == null)
                _debugSocket = new Socket(_debug.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
            byte[] line = Encoding.ASCII.GetBytes(String.Format("{0} {1} {2} {3}", bridge.Id, bridge.Name, status, description));
            try { _debugSocket.SendTo(line, _debug); }
            catch (SocketException) { }
        }
        if (_notify == null)
            return;
        IntPtr name = Marshal.StringToHGlobalAnsi(bridge.Name);
        IntPtr text = Marshal.StringToHGlobalAnsi(description);
        try
        {
            _notify(bridge.Id, status, (sbyte*)name, (sbyte*)text);
        }
        finally
        {
            Marshal.FreeHGlobal(name);
            Marshal.FreeHGlobal(text);
        }
    }
}
