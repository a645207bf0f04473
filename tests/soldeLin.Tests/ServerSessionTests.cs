using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using _soldeLin;
using _soldeLin.MyPhoneClient;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.PublicAPI;
using Xunit;

namespace soldeLin.Tests
{
    /// <summary>
    /// The login of the active profile to the phone server (the stand-in on a free loopback
    /// port) through the client channel, as the program does when Biz asks for it.
    /// </summary>
    public class ServerSessionTests : IDisposable
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);
        private readonly PhoneServer.Server _server;
        private readonly int _port;
        private IMyPhoneClientChannel _channel;

        static ServerSessionTests()
        {
            // the configuration paths are resolved under a temporary folder, never the user's
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "soldeLin.Tests." + Guid.NewGuid().ToString("N")));
        }

        public ServerSessionTests()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            _port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            _server = new PhoneServer.Server(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PhoneServer.data.xml"));
            _server.Start(_port);
        }

        public void Dispose()
        {
            _channel?.Dispose();
            _server.Stop();
        }

        private AccountsData.ProfileInfoRow Profile(string user, string password)
        {
            var row = new AccountsData().ProfileInfo.NewProfileInfoRow();
            row.ID = Guid.NewGuid().ToString();
            row.ProfileName = "Office";
            row.User = user;
            row.AuthPasswordDecrypted = password;
            // as provisioning sets it: the URL of the server's web service
            row.MyPhoneLocalSSLAddr = "http://127.0.0.1:" + _port + "/MyPhone/MPWebService.asmx";
            return row;
        }

        private static T Await<T>(Task<T> task)
        {
            Assert.True(task.Wait(Wait), "timed out");
            return task.Result;
        }

        [Fact]
        public void ProfileLogsInAndGetsItsStateAndSystemParameters()
        {
            _channel = Await(ServerSession.LoginAsync(Profile("100", "1234")));

            Assert.NotNull(_channel);
            Assert.True(_channel.IsAuthenticated);
            Assert.Equal("100", _channel.MyInfo.Number);
            ResponseSystemParameters parameters = Await(ServerSession.GetSystemParametersAsync(_channel));
            Assert.Equal("999", parameters.VmailDialCode);
        }

        [Fact]
        public void RefusedLoginGivesNoChannel()
        {
            Assert.Null(Await(ServerSession.LoginAsync(Profile("100", "wrong"))));
        }
    }
}
