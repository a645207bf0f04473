/*
 * Wraps each protocol call in a synchronous form, an APM Begin/End pair and an async form, all
 * built on the async one. A login tries each address and keeps the first one that gives a
 * LoginInfo; an authenticated reply starts a background thread that holds the notification GET
 * open. The session state (notifyCts, notifyResponse, authenticated, connected) is changed only
 * inside Close under sync. This lets a logout, a new login and a reader that has failed agree on
 * which of them ends the session and raises Disconnected. Byte counters are updated with
 * Interlocked because requests and the reader run on different threads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.Interfaces;
using ProtoBuf;

namespace MyPhoneClientChannelNet.Implementation
{
    /// <summary>
    /// Channel to the phone server over plain HTTP(S). Every message travels as a GenericMessage.
    /// The "service" connection posts one request to the server address and reads its reply from
    /// the response body. The "notification" connection is a GET on the same address that the
    /// server keeps open, writing each push as a 4-byte big-endian length and the message; a zero
    /// length is a keepalive. Both carry the session id of the login in SessionHeader.
    /// </summary>
    public class ClientChannelImpl : IClientChannel, IDisposable
    {
        public const string SessionHeader = "X-MyPhone-Session";

        readonly List<Uri> uris;
        /// <summary>
        /// The client timeout is infinite because the notification GET stays open without limit;
        /// each exchange is bounded separately by AddpTimeout.
        /// </summary>
        readonly HttpClient http = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        readonly MessageFactory factory = new MessageFactory(new ClientMessageProcessor());
        /// <summary>
        /// Guards notifyCts and notifyResponse. The reader thread and Close use this lock to decide
        /// which notification session is the current one.
        /// </summary>
        readonly object sync = new object();
        /// <summary>
        /// Identifies the reader of the current session; Close compares a reader's source against
        /// it.
        /// </summary>
        CancellationTokenSource notifyCts;
        HttpResponseMessage notifyResponse;
        string user, password;
        /// <summary>
        /// Keepalive interval in ms from the last login; 0 means no read limit on the notification
        /// stream.
        /// </summary>
        int keepalive;
        long notificationBytes, serviceReceived, serviceSent;
        /// <summary>
        /// Volatile because the reader thread and callers read and write these flags.
        /// </summary>
        volatile bool authenticated, connected, disposed;

        public ClientChannelImpl(IEnumerable<Uri> addrs)
        {
            uris = addrs.ToList();
            http.DefaultRequestHeaders.ExpectContinue = false;
            // Default of 30000 ms per request, until a caller changes it.
            AddpTimeout = 30000;
            Logger = new NullLogger();
        }

        public event ServerEventHandler ServerEvent;
        public event ChannelErrorHandler Error;
        public event EventHandler Connected;
        public event EventHandler Disconnected;
        public event EventHandler<LoginInfoEventArgs> LoggedIn;

        /// <summary>
        /// The address that answered the last login; null before.
        /// </summary>
        protected Uri ServerUri { get; private set; }

        protected IEnumerable<Uri> Uris { get { return uris; } }

        public bool IsAuthenticated { get { return authenticated; } }
        public bool IsConnected { get { return connected; } }
        /// <summary>
        /// Every request of this protocol is known to a server that took the login.
        /// </summary>
        public bool CanSearchContacts { get { return authenticated; } }
        public bool CanPageChats { get { return authenticated; } }
        public int AddpTimeout { get; set; }
        public long NotificationBytesReceived { get { return Interlocked.Read(ref notificationBytes); } }
        public long ServiceBytesReceived { get { return Interlocked.Read(ref serviceReceived); } }
        public long ServiceBytesSent { get { return Interlocked.Read(ref serviceSent); } }
        public string ClientInfo { get; set; }
        public string ClientVersion { get; set; }
        public string ServerVersion { get; set; }
        public int LicenseType { get; private set; }
        public string SessionId { get; private set; }
        public ILog Logger { get; set; }

        #region Login

        public LoginInfo Login(string user, string password)
        {
            return LoginAsync(user, password).GetAwaiter().GetResult();
        }

        public IAsyncResult BeginLogin(string user, string password, AsyncCallback userCallback, object stateObject)
        {
            return ToApm(LoginAsync(user, password), userCallback, stateObject);
        }

        public LoginInfo EndLogin(IAsyncResult asyncResult)
        {
            return ((Task<LoginInfo>)asyncResult).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Tries the addresses in turn; the first that answers becomes ServerUri. An authenticated
        /// reply opens the notification connection, which raises Connected once it stands.
        /// </summary>
        public async Task<LoginInfo> LoginAsync(string user, string password)
        {
            if (disposed)
                throw new ObjectDisposedException(GetType().Name);
            // Ends any earlier session first; Disconnected is raised only if one was actually
            // open.
            if (Close(null))
                OnDisconnected();
            this.user = user;
            this.password = password;
            Login login = new Login { User = user, Password = password, ClientVersion = ClientVersion, ClientInfo = ClientInfo };
            Exception last = null;
            foreach (Uri uri in uris)
            {
                try
                {
                    // The notification GET keeps one connection busy for its whole life, so the
                    // requests sent beside it need the other connections under this limit.
                    ServicePointManager.FindServicePoint(uri).ConnectionLimit = 64;
                    LoginInfo info = await SendAsync(uri, null, login).ConfigureAwait(false) as LoginInfo;
                    // A reply that is not a LoginInfo moves on to the next address without being
                    // recorded as the error.
                    if (info == null)
                        continue;
                    // An unauthenticated LoginInfo also ends the search and is returned; later
                    // addresses are not tried.
                    ServerUri = uri;
                    ServerVersion = info.ServerVersion;
                    LicenseType = info.LicenseType ?? 0;
                    SessionId = info.SessionId;
                    keepalive = info.AddpTimeout ?? 0;
                    // IsAuthenticated is nullable; only an explicit true opens the session.
                    if (info.IsAuthenticated == true)
                    {
                        authenticated = true;
                        LoggedIn.SafeInvoke(this, new LoginInfoEventArgs(info));
                        // LoggedIn fires before the notification thread starts, so Connected
                        // always comes later, from that thread.
                        StartNotifications();
                    }
                    return info;
                }
                catch (Exception ex)
                {
                    last = ex;
                    Logger.Error("Login at {0} failed: {1}", uri, ex.Message);
                }
            }
            // Reached only when no address gave a LoginInfo; the returned info is unauthenticated,
            // so Reconnect reports false.
            OnError(new ChannelErrorArgs("No server address answered the login", last, null));
            return new LoginInfo { IsAuthenticated = false, ValidationMessage = last != null ? last.Message : "No server address" };
        }

        public void Logout()
        {
            LogoutAsync().GetAwaiter().GetResult();
        }

        public async Task LogoutAsync()
        {
            if (authenticated)
            {
                try
                {
                    // A failed logout is only logged; the local session is closed below in any
                    // case.
                    await SendAsync(ServerUri, SessionId, new Logout()).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    Logger.Exception(ex);
                }
            }
            if (Close(null))
                OnDisconnected();
        }

        /// <summary>
        /// Logs in again with the last user and password.
        /// </summary>
        public bool Reconnect()
        {
            if (user == null || disposed)
                return false;
            LoginInfo info = Login(user, password);
            return info != null && info.IsAuthenticated == true;
        }

        #endregion

        #region Requests

        public IExtensible Request(IExtensible request)
        {
            return RequestAsync(request).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Gives the reply, or null (after raising Error) when the server fails to answer within
        /// AddpTimeout. Throws DeadChannelException when no session is open.
        /// </summary>
        public async Task<IExtensible> RequestAsync(IExtensible request)
        {
            if (!authenticated)
                throw new DeadChannelException("The channel is not logged in");
            try
            {
                // Failures (timeout, HTTP error status, connection error) raise Error and become a
                // null reply instead of an exception.
                return await SendAsync(ServerUri, SessionId, request).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                OnError(new ChannelErrorArgs("Request " + request.GetType().Name + " failed", ex, request));
                return null;
            }
        }

        public IAsyncResult BeginRequest(IExtensible request, AsyncCallback userCallback, object stateObject)
        {
            return ToApm(RequestAsync(request), userCallback, stateObject);
        }

        public IExtensible EndRequest(IAsyncResult asyncResult)
        {
            return ((Task<IExtensible>)asyncResult).GetAwaiter().GetResult();
        }

        async Task<IExtensible> SendAsync(Uri uri, string session, IExtensible message)
        {
            byte[] body = factory.Serialize(message);
            HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, uri) { Content = new ByteArrayContent(body) };
            // The login is sent without the header because it has no session yet.
            if (session != null)
                req.Headers.Add(SessionHeader, session);
            Logger.Trace("send {0}", message.GetType().Name);
            using (CancellationTokenSource cts = new CancellationTokenSource())
            {
                try
                {
                    // If the reply takes longer than AddpTimeout, the OperationCanceledException
                    // from the wait is reported as a TimeoutException; for example, with 30000, a
                    // reply after 31 s fails.
                    return await Exchange(req, body.Length, cts.Token).WithCancellationAndTimeout(TimeSpan.FromMilliseconds(AddpTimeout), CancellationToken.None).ConfigureAwait(false);
                }
                catch (OperationCanceledException ex)
                {
                    throw new TimeoutException("No reply to " + message.GetType().Name + " within " + AddpTimeout + " ms", ex);
                }
                finally
                {
                    // Cancels an Exchange that the timed wait gave up on, so its HTTP request
                    // stops too; after a normal reply this has no effect.
                    cts.Cancel();
                }
            }
        }

        async Task<IExtensible> Exchange(HttpRequestMessage req, int size, CancellationToken token)
        {
            // Counted before sending, so requests that fail are included in ServiceBytesSent.
            Interlocked.Add(ref serviceSent, size);
            using (HttpResponseMessage resp = await http.SendAsync(req, token).ConfigureAwait(false))
            {
                // A non-success status throws here and reaches the caller through SendAsync.
                resp.EnsureSuccessStatusCode();
                byte[] data = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                Interlocked.Add(ref serviceReceived, data.Length);
                // The whole response body is one message.
                return factory.Deserialize(data, data.Length);
            }
        }

        static Task<T> ToApm<T>(Task<T> task, AsyncCallback callback, object state)
        {
            // The state object becomes the task's AsyncState, as the APM pattern expects; the End
            // methods cast the IAsyncResult back to this task.
            TaskCompletionSource<T> tcs = new TaskCompletionSource<T>(state);
            task.ContinueWith(t =>
            {
                if (t.IsFaulted)
                    tcs.TrySetException(t.Exception.InnerExceptions);
                else if (t.IsCanceled)
                    tcs.TrySetCanceled();
                else
                    tcs.TrySetResult(t.Result);
                callback?.Invoke(tcs.Task);
            }, TaskScheduler.Default);
            return tcs.Task;
        }

        #endregion

        #region Notification connection

        void StartNotifications()
        {
            // Each session gets its own source; Close later uses it to tell a stale reader from
            // the current one.
            CancellationTokenSource cts = new CancellationTokenSource();
            lock (sync)
                notifyCts = cts;
            // A background thread, so an open notification connection does not keep the process
            // alive.
            new Thread(() => ReadNotifications(cts)) { IsBackground = true, Name = "notification connection" }.Start();
        }

        /// <summary>
        /// Runs on its own thread: pushes reach OnServerEvent here, while replies are read by the
        /// requests themselves, so a handler may call Request. With a keepalive interval from the
        /// login, two intervals without a frame count as a lost connection.
        /// </summary>
        void ReadNotifications(CancellationTokenSource cts)
        {
            Exception error = null;
            try
            {
                HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Get, ServerUri);
                req.Headers.Add(SessionHeader, SessionId);
                // ResponseHeadersRead makes the call return when headers arrive instead of
                // buffering an endless body; only this wait for headers is bounded by AddpTimeout.
                HttpResponseMessage resp = http.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, cts.Token)
                    .WithCancellationAndTimeout(TimeSpan.FromMilliseconds(AddpTimeout), cts.Token).GetAwaiter().GetResult();
                lock (sync)
                {
                    // Close ran while headers were awaited and could not see this response, so the
                    // reader disposes it itself.
                    if (cts.IsCancellationRequested)
                    {
                        resp.Dispose();
                        return;
                    }
                    // Stored so that Close can dispose it, which ends a read blocked on the
                    // stream.
                    notifyResponse = resp;
                }
                resp.EnsureSuccessStatusCode();
                Stream stream = resp.Content.ReadAsStreamAsync().GetAwaiter().GetResult();
                // With keepalive 15000, each read may wait 30000 ms before the connection counts
                // as lost.
                TimeSpan limit = keepalive > 0 ? TimeSpan.FromMilliseconds(2 * keepalive) : Timeout.InfiniteTimeSpan;
                connected = true;
                OnConnected();
                byte[] head = new byte[4];
                while (ReadFull(stream, head, limit, cts.Token))
                {
                    // Big-endian length: bytes 00 00 01 02 give 258.
                    int size = head[0] << 24 | head[1] << 16 | head[2] << 8 | head[3];
                    // Counts the 4-byte header as well as the body.
                    Interlocked.Add(ref notificationBytes, 4 + size);
                    if (size == 0)
                        continue;
                    byte[] data = new byte[size];
                    // A stream that ends mid-message ends the loop like a lost connection.
                    if (!ReadFull(stream, data, limit, cts.Token))
                        break;
                    IExtensible message = factory.Deserialize(data, size);
                    Logger.Trace("push {0}", message.GetType().Name);
                    // A failing handler is reported, but reading goes on with the next push.
                    try
                    {
                        OnServerEvent(message);
                    }
                    catch (Exception ex)
                    {
                        OnError(new ChannelErrorArgs("Handling " + message.GetType().Name + " failed", ex, null));
                    }
                }
            }
            catch (Exception ex)
            {
                error = ex;
            }
            // Only the reader of the still-open session reports the loss. A reader cancelled by
            // Logout or a new Login finds notifyCts changed and stays silent. The exception is
            // null when the stream simply ended.
            if (Close(cts))
            {
                OnError(new ChannelErrorArgs("The notification connection to " + ServerUri + " was lost", error, null));
                OnDisconnected();
            }
        }

        /// <summary>
        /// Loops because ReadAsync may return fewer bytes than asked. Returns false at end of
        /// stream; a timeout or cancellation throws to the caller instead.
        /// </summary>
        static bool ReadFull(Stream stream, byte[] buffer, TimeSpan limit, CancellationToken token)
        {
            int done = 0;
            while (done < buffer.Length)
            {
                Task<int> read = stream.ReadAsync(buffer, done, buffer.Length - done, token);
                if (limit != Timeout.InfiniteTimeSpan)
                    read = read.WithCancellationAndTimeout(limit, token);
                int n = read.GetAwaiter().GetResult();
                if (n <= 0)
                    return false;
                done += n;
            }
            return true;
        }

        /// <summary>
        /// Ends the session's notification connection; with a reader's token, only while that
        /// reader's session is still the open one. True when a session was open.
        /// </summary>
        bool Close(CancellationTokenSource reader)
        {
            CancellationTokenSource cts;
            HttpResponseMessage resp;
            bool open;
            lock (sync)
            {
                // A stale reader changes nothing, so it cannot close a newer session.
                if (reader != null && reader != notifyCts)
                    return false;
                cts = notifyCts;
                resp = notifyResponse;
                notifyCts = null;
                notifyResponse = null;
                open = authenticated || connected;
                authenticated = false;
                connected = false;
            }
            // Cancelled and disposed outside the lock, so work triggered by these calls cannot run
            // while sync is held.
            cts?.Cancel();
            resp?.Dispose();
            return open;
        }

        #endregion

        protected virtual void OnServerEvent(IExtensible message)
        {
            // Exceptions from handlers propagate to the caller; the reader thread turns them into
            // Error.
            ServerEvent?.Invoke(this, message);
        }

        protected virtual void OnConnected()
        {
            Connected.SafeInvoke(this, EventArgs.Empty);
        }

        protected virtual void OnDisconnected()
        {
            Disconnected.SafeInvoke(this, EventArgs.Empty);
        }

        protected virtual void OnError(ChannelErrorArgs args)
        {
            Logger.Error("{0}", args);
            Error?.Invoke(this, args);
        }

        public virtual void Dispose()
        {
            // Logout runs while the HttpClient is still usable; disposed is set afterwards, so
            // later logins throw and Reconnect returns false.
            if (disposed)
                return;
            try
            {
                Logout();
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }
            disposed = true;
            http.Dispose();
        }
    }
}
