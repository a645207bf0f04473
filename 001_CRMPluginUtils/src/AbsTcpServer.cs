/*
 * Defines the contract for a TCP server that exchanges strings. It listens on a local endpoint and
 * tracks each accepted connection by an integer index. Sending, closing and endpoint lookups all
 * take that index, and the nested delegates report connect, data and disconnect events per index.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace CRMPluginUtils
{
    public abstract class AbsTcpServer : IDisposable
    {
        public delegate void ConnectHandler(int index, IPEndPoint remoteEP);
        public delegate void DataArrivalHandler(int index, string data);
        public delegate void DisconnectHandler(int index);

        public abstract void Listen(IPEndPoint localEP);
        public abstract void Listen(string ipAddressStr, int portNo);
        public abstract void Listen(int portNo);
        public abstract EndPoint GetRemoteEndPoint(int index);

        public abstract void Send(int index, string data);
        public abstract void Close(int index);
        public abstract void Dispose();
        public abstract Dictionary<int, EndPoint> ConnectionsTable { get; }
    }
}
