/*
 * Defines the contract for a TCP client that exchanges strings: connect to an endpoint, send
 * without waiting or wait for a reply, then close or dispose. The nested delegates give the shapes
 * for data and disconnect callbacks.
 */
using System;
using System.Net;

namespace CRMPluginUtils
{
    public abstract class AbsTcpClient : IDisposable
    {
        public delegate void DataArrivalHandler(string data);
        public delegate void DisconnectHandler();

        public abstract void Connect(IPEndPoint remoteEP);
        public abstract void Connect(string ipAddressStr, int portNo);
        public abstract void Send(string data);
        public abstract string SendSync(string data, int timeOut);
        public abstract void Close();
        public abstract void Dispose();
        public abstract IPEndPoint RemoteEndPoint { get; }
    }
}
