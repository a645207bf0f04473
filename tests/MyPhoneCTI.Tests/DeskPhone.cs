/*
 * Serves HTTP on loopback and keeps a log of the requests it receives, which a test reads after
 * driving a client against Port. The constructor finds a free port by binding a TcpListener to
 * port 0, reading the port it was given and stopping it. It then starts an HttpListener on that
 * port and runs Serve on a background task. Serve accepts requests one at a time until GetContext
 * throws, which happens once Dispose closes the listener.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace MyPhoneCTI.Tests
{
    // Stand-in for a desk IP phone: answers HTTP on 127.0.0.1 at a free port and records each
    // request as "GET <path and query> <user:password from Basic auth, or ->".
    sealed class DeskPhone : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        public readonly int Port;
        public readonly List<string> Requests = new List<string>();

        public DeskPhone()
        {
            // Port 0 lets the operating system choose an unused port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // HttpListener prefixes must end with a slash.
            _listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            _listener.Start();
            Task.Run(() => Serve());
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext ctx;
                // Any failure here ends the loop, including the one raised after Dispose closes
                // the listener.
                try { ctx = _listener.GetContext(); } catch { return; }
                string auth = ctx.Request.Headers["Authorization"];
                // "Basic " is six characters, so Substring(6) is the base64 part, which decodes to
                // "user:password".
                string user = auth != null && auth.StartsWith("Basic ")
                    ? Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6))) : "-";
                lock (Requests)
                    Requests.Add(ctx.Request.HttpMethod + " " + ctx.Request.RawUrl + " " + user);
                // Every request gets status 200 with an empty body, whatever its path.
                ctx.Response.StatusCode = 200;
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
