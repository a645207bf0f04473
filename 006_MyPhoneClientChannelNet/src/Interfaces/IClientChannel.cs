using System;
using System.Threading.Tasks;
using MyPhone.Notifications;
using ProtoBuf;

namespace MyPhoneClientChannelNet.Interfaces
{
    /// <summary>
    /// Server events carry a protobuf-net message typed only as IExtensible, so handlers must check
    /// the concrete type themselves.
    /// </summary>
    public delegate void ServerEventHandler(object sender, IExtensible message);

    /// <summary>
    /// Contract for one client connection to the phone system server, covering requests, login
    /// state, connection state and traffic counters.
    /// </summary>
    public interface IClientChannel
    {
        #region Delegate events

        /// <summary>
        /// Raised for messages the server pushes on its own, not for replies to Request calls.
        /// </summary>
        event ServerEventHandler ServerEvent;
        event ChannelErrorHandler Error;
        event EventHandler Connected;
        event EventHandler Disconnected;
        event EventHandler<LoginInfoEventArgs> LoggedIn;

        #endregion

        #region Requests

        /// <summary>
        /// Blocks the calling thread until the reply arrives or the AddpTimeout interval passes.
        /// </summary>
        IExtensible Request(IExtensible request);
        Task<IExtensible> RequestAsync(IExtensible request);
        /// <summary>
        /// Begin/End pair in the older async pattern; EndRequest must receive the IAsyncResult this
        /// call returned.
        /// </summary>
        IAsyncResult BeginRequest(IExtensible request, AsyncCallback userCallback, object stateObject);
        IExtensible EndRequest(IAsyncResult asyncResult);

        #endregion

        #region Login-related methods

        /// <summary>
        /// Do not use this method from the main thread. It either uses an additional thread for user input or should be executed in platform/device specific way.
        /// </summary>
        /// <param name="user">User name</param>
        /// <param name="password">Password</param>
        /// <returns>Login information with basic server response info.</returns>
        LoginInfo Login(string user, string password);

        /// <summary>
        /// BeginLogin and EndLogin must be paired on the same IAsyncResult, like the request pair.
        /// </summary>
        IAsyncResult BeginLogin(string user, string password, AsyncCallback userCallback, object stateObject);

        LoginInfo EndLogin(IAsyncResult asyncResult);

        /// <summary>
        /// The Task form avoids the main-thread restriction that applies to the blocking Login.
        /// </summary>
        Task<LoginInfo> LoginAsync(string user, string password);

        /// <summary>
        /// Logout and LogoutAsync end the session that Login opened.
        /// </summary>
        void Logout();
        Task LogoutAsync();

        #endregion

        #region Connection settings

        /// <summary>
        /// Indicates whether MyPhone server is authenticated.
        /// </summary>
        bool IsAuthenticated { get; }

        /// <summary>
        /// Indicates whether the component is connected to the server.
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// Trie to reconnect lost service connection. Usually calls after unexpected disconnection;
        /// </summary>
        /// <returns>True - on success</returns>
        bool Reconnect();

        /// <summary>
        /// Indicates whether the server is capable to handle SearchContacts request.
        /// </summary>
        bool CanSearchContacts { get; }

        /// <summary>
        /// Indicates whether the server is capable to handle ChatPage request.
        /// </summary>
        bool CanPageChats { get; }

        /// <summary>
        /// Sets timeout on server-client messages when waiting for the response (msecs)
        /// </summary>
        int AddpTimeout { get; set; }

        #endregion

        #region Traffic information

        /// <summary>
        /// Returns total received bytes via "notification" connection
        /// </summary>
        long NotificationBytesReceived { get; }

        /// <summary>
        /// Returns total received bytes via "service" connection
        /// </summary>
        long ServiceBytesReceived { get; }

        /// <summary>
        /// Returns total sent bytes via "service' connection
        /// </summary>
        long ServiceBytesSent { get; }

        #endregion

        /// <summary>
        /// Client and server descriptions exchanged with the server; ServerVersion is settable so
        /// it can hold the value the server reports.
        /// </summary>
        string ClientInfo { get; set; }
        string ClientVersion { get; set; }
        string ServerVersion { get; set; }
        int LicenseType { get; }
        string SessionId { get; }
        /// <summary>
        /// Settable so the host can supply its own log sink; ILog is disposable, so ownership rests
        /// with whoever creates it.
        /// </summary>
        ILog Logger { get; set; }
    }
}
