using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.Interfaces;
using MyPhoneClientChannelNet.PublicAPI;

namespace _soldeLin.MyPhoneClient
{
    /// <summary>
    /// The session with the phone server for a profile: the channel to its server addresses,
    /// logged in with the profile's extension and password off the UI thread, ready once the
    /// server has sent the user's own state.
    /// </summary>
    public static class ServerSession
    {
        /// <summary>
        /// How long the server may take, after accepting the login, to send the user's state.
        /// </summary>
        public static TimeSpan ConnectTimeout = TimeSpan.FromSeconds(30);

        /// <summary>
        /// The profile's own web service URLs (local, then public) where set, then the web
        /// service on the local server address and on the remote one, both on the profile's
        /// server port.
        /// </summary>
        public static List<Uri> GetServerAddresses(AccountsData.ProfileInfoRow profile)
        {
            var addresses = new List<Uri>();
            foreach (var url in new[] { profile.MyPhoneLocalSSLAddr, profile.MyPhonePublicSSLAddr })
            {
                Uri uri;
                if (Uri.TryCreate(url, UriKind.Absolute, out uri))
                    addresses.Add(uri);
            }
            foreach (var host in new[] { profile.PBXAddr, profile.PBXRemoteAddr })
            {
                if (!string.IsNullOrEmpty(host))
                    addresses.Add(new UriBuilder("http", host, profile.MyPhonePort, ConfigurationConsts.MyPhoneUrl).Uri);
            }
            return addresses;
        }

        /// <summary>
        /// The channel, logged in and connected; null (logged) when the profile has no server
        /// address, the server refuses the login or does not answer. pushes hears the server's
        /// pushes from before the login on: the server sends the user's queues and conferences
        /// with the user's state.
        /// </summary>
        public static async Task<IMyPhoneClientChannel> LoginAsync(AccountsData.ProfileInfoRow profile, ServerEventHandler pushes = null)
        {
            var addresses = GetServerAddresses(profile);
            if (addresses.Count == 0)
            {
                Log.Error("Profile {0} has no phone server address", profile.ProfileName);
                return null;
            }

            var channel = ClientChannelFactory.CreateExtendedChannel(addresses);
            if (pushes != null)
                channel.ServerEvent += pushes;
            var connected = new TaskCompletionSource<bool>();
            EventHandler onConnected = (sender, e) => connected.TrySetResult(true);
            channel.Connected += onConnected;
            bool loggedIn = false;
            try
            {
                string user = profile.User;
                string password = profile.AuthPasswordDecrypted;
                LoginInfo info = await Task.Run(() => channel.Login(user, password)).ConfigureAwait(false);
                if (info == null || info.IsAuthenticated != true)
                {
                    Log.Error("Phone server login of {0} refused: {1}", user, info == null ? string.Empty : info.ValidationMessage);
                    channel.Dispose();
                    return null;
                }
                if (await Task.WhenAny(connected.Task, Task.Delay(ConnectTimeout)).ConfigureAwait(false) != connected.Task)
                {
                    Log.Error("Phone server sent no user state after the login of {0}", user);
                    channel.Dispose();
                    return null;
                }
                loggedIn = true;
                return channel;
            }
            catch (Exception ex)
            {
                Log.Error("Phone server login failed");
                Log.Exception(ex);
                channel.Dispose();
                return null;
            }
            finally
            {
                channel.Connected -= onConnected;
                if (!loggedIn && pushes != null)
                    channel.ServerEvent -= pushes;
            }
        }

        /// <summary>
        /// The phone system's settings (dial codes, chat, web meetings); empty when the server
        /// does not send them.
        /// </summary>
        public static async Task<ResponseSystemParameters> GetSystemParametersAsync(IMyPhoneClientChannel channel)
        {
            var parameters = await channel.RequestAsync(new RequestGetSystemParameters()).ConfigureAwait(false) as ResponseSystemParameters;
            return parameters ?? new ResponseSystemParameters();
        }
    }
}
