/*
 * Runs the client channel end to end against an in-process PhoneServer on a loopback port. Tests
 * log in one or two extensions, send requests, and wait for server pushes to reach the channel's
 * caches (MyInfo, LocalGroups, AllExtensions and contact names). xUnit creates the class once per
 * test, so each test gets its own server on its own port, and Dispose closes every channel before
 * stopping that server. Pushes arrive asynchronously, so assertions on cached state either poll
 * with WaitUntil or block on an event, bounded by the shared 15-second Wait.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.Implementation;
using MyPhoneClientChannelNet.Interfaces;
using MyPhoneClientChannelNet.PublicAPI;
using Xunit;

namespace ClientChannel.Tests
{
    /// <summary>
    /// The channel against the phone-server stand-in, started in-process on a free loopback port.
    /// </summary>
    public class ClientChannelTests : IDisposable
    {
        static readonly TimeSpan Wait = TimeSpan.FromSeconds(15);
        readonly PhoneServer.Server server;
        readonly Uri address;
        /// <summary>
        /// Every channel a test creates is added here so Dispose releases it, even when an
        /// assertion fails partway through.
        /// </summary>
        readonly List<IMyPhoneClientChannel> channels = new List<IMyPhoneClientChannel>();

        public ClientChannelTests()
        {
            int port = FreePort();
            // The extensions, groups, passwords and contacts asserted below all come from this
            // data file in the test output folder.
            server = new PhoneServer.Server(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PhoneServer.data.xml"));
            server.Start(port);
            address = new Uri("http://127.0.0.1:" + port + "/MyPhone/MPWebService.asmx");
        }

        public void Dispose()
        {
            foreach (var c in channels)
                c.Dispose();
            server.Stop();
        }

        /// <summary>
        /// Binding to port 0 lets the OS choose a free port. The listener is stopped straight away
        /// so the server can bind that port.
        /// </summary>
        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Polls every 20 ms and fails the test once Wait has passed. It is used for cache state
        /// that changes through pushes, which gives no event to wait on.
        /// </summary>
        static void WaitUntil(Func<bool> condition)
        {
            var sw = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(sw.Elapsed < Wait, "timed out");
                Thread.Sleep(20);
            }
        }

        IMyPhoneClientChannel Connect(string user, string password)
        {
            var channel = ClientChannelFactory.CreateExtendedChannel(new List<Uri> { address });
            channels.Add(channel);
            // The timeout is set before Login; the silent-server test shows a login giving up
            // within it.
            channel.AddpTimeout = 5000;
            var connected = new ManualResetEventSlim();
            // The handler is attached before Login so a Connected raised during or just after the
            // login is not missed.
            channel.Connected += (s, e) => connected.Set();
            LoginInfo info = channel.Login(user, password);
            // Authentication and connection are checked separately: Login reports the credentials,
            // and the Connected event shows that the session is up.
            Assert.True(info.IsAuthenticated);
            Assert.True(connected.Wait(Wait), "no Connected");
            return channel;
        }

        [Fact]
        public void LoginConnectsWithMyInfoGroupsAndDirectory()
        {
            var channel = Connect("100", "1234");

            Assert.True(channel.IsConnected);
            Assert.Equal("Alice", channel.MyInfo.FirstName);
            Assert.Equal(1, channel.MyInfo.CurrentProfile);
            // Sorting makes the check independent of the order in which the server returns groups.
            Assert.Equal(new[] { "Sales", "Support" }, channel.LocalGroups.Items.Select(g => g.Name).OrderBy(n => n));
            // The numbers are compared in the order AllExtensions gives them.
            Assert.Equal(new[] { "100", "101", "102", "103", "700", "800", "801" }, channel.AllExtensions.Select(x => x.Number));
            Assert.Equal("Bruno Keller", channel.LookupContactName("101", "?"));
            // An unknown number returns the caller's default.
            Assert.Equal("?", channel.LookupContactName("555", "?"));
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            var channel = ClientChannelFactory.CreateExtendedChannel(new List<Uri> { address });
            channels.Add(channel);

            LoginInfo info = channel.Login("100", "wrong");

            Assert.False(info.IsAuthenticated);
            Assert.False(channel.IsAuthenticated);
            // After a refused login, any request throws DeadChannelException.
            Assert.Throws<DeadChannelException>(() => channel.Request(new RequestMyInfo()));
        }

        [Fact]
        public void StatusChangeIsAnsweredAndItsPushesUpdateTheCaches()
        {
            var alice = Connect("100", "1234");
            var bruno = Connect("101", "2345");

            // One request changes the profile, the custom message and the last name. The
            // acknowledgment comes back directly, while the cached data changes only when the
            // pushes arrive.
            var ack = alice.Request(new RequestChangeStatus { ProfileId = 2, CustomMessage = "at lunch", LastName = "Moss-Hill" }) as ResponseAcknowledge;

            Assert.True(ack.Success);
            WaitUntil(() => alice.MyInfo.CurrentProfile == 2);
            Assert.Equal("at lunch", alice.MyInfo.MyProfiles.Items.Single(p => p.Id == 2).CustomMessage);
            Assert.Equal("Available", alice.MyInfo.MyProfiles.Items.Single(p => p.Id == 1).Name);
            // Written as a lambda so each poll reads the current contents of the other channel's
            // cache.
            Func<GroupMember> aliceInSales = () => bruno.LocalGroups.Items.Single(g => g.Name == "Sales").Members.Items.Single(m => m.ExtensionNumber == "100");
            WaitUntil(() => aliceInSales().CurrentProfile == "Away");
            Assert.Equal("at lunch", aliceInSales().CurrentStatus);
            // Sales still has three members, so the push updated extension 100's entry instead of
            // adding a second one.
            Assert.Equal(3, bruno.LocalGroups.Items.Single(g => g.Name == "Sales").Members.Items.Count);
            WaitUntil(() => bruno.AllExtensions.Single(x => x.Number == "100").LastName == "Moss-Hill");
            Assert.Equal(7, bruno.AllExtensions.Count);
            // The contact-name lookup now uses the pushed last name.
            Assert.Equal("Alice Moss-Hill", bruno.LookupContactName("100", "?"));
        }

        [Fact]
        public void ChatMessageOfOneExtensionIsPushedToTheOther()
        {
            var alice = Connect("100", "1234");
            var bruno = Connect("101", "2345");
            var pushed = new BlockingCollection<ResponseMyMessages>();
            // The receiving channel keeps only chat pushes, and the BlockingCollection lets the
            // test wait for one with a timeout.
            bruno.ServerEvent += (s, m) => { if (m is ResponseMyMessages) pushed.Add((ResponseMyMessages)m); };

            var send = new RequestSendChatMessage { Message = "Lunch at noon?" };
            send.Recipients.Add(new ChatRecipient { ExtNumber = "101", Name = "Bruno Keller" });
            Assert.True((alice.Request(send) as ResponseAcknowledge).Success);

            ResponseMyMessages push;
            Assert.True(pushed.TryTake(out push, Wait), "no chat push");
            ChatMessage message = push.Messages.Single();
            Assert.Equal("Lunch at noon?", message.Message);
            Assert.Equal("100", message.SenderNumber);
            Assert.Equal("Alice Moss", message.SenderName);
            // Party lists both extensions, separated by a comma.
            Assert.Equal("100,101", message.Party);
        }

        [Fact]
        public void ContactLookupReturnsMatches()
        {
            var channel = Connect("100", "1234");

            var found = channel.Request(new RequestLookupContact { Input = "walk", ExtIncluded = true }) as ResponseLookup;

            Assert.Equal(new[] { "Grace Walker" }, found.Entries.Select(c => c.FirstName + " " + c.LastName));

            // Id 0 with ActionType.Inserted adds a new company phonebook entry.
            var added = new Contact { Id = 0, FirstName = "Hana", LastName = "Walker", Number = "+15550193", ContactType = ContactType.CompanyPhonebook };
            Assert.True((channel.Request(new RequestUpdateContact { Action = ActionType.Inserted, NewContact = added }) as ResponseAcknowledge).Success);
            found = channel.Request(new RequestLookupContact { Input = "walk" }) as ResponseLookup;
            // The second search, made without ExtIncluded, also finds the inserted Walker, so the
            // total becomes 2.
            Assert.Equal(2, found.TotalCount);
            // The name cache learns of the insert through a push, so it is polled.
            WaitUntil(() => channel.LookupContactName("+15550193", "?") == "Hana Walker");
        }

        [Fact]
        public void ServerStoppedMidSessionGivesDisconnectedAndDeadChannel()
        {
            var channel = Connect("100", "1234");
            var disconnected = new ManualResetEventSlim();
            var errors = new List<ChannelErrorArgs>();
            channel.Disconnected += (s, e) => disconnected.Set();
            channel.Error += (s, e) => errors.Add(e);

            server.Stop();

            Assert.True(disconnected.Wait(Wait), "no Disconnected");
            // Losing the server raises Error as well as Disconnected, and the channel clears
            // MyInfo.
            Assert.NotEmpty(errors);
            Assert.False(channel.IsConnected);
            Assert.Null(channel.MyInfo);
            Assert.Throws<DeadChannelException>(() => channel.Request(new RequestMyInfo()));
        }

        [Fact]
        public void SilentServerFailsTheLoginWithinAddpTimeout()
        {
            // The listener is started but never accepted from, so the TCP connect succeeds yet no
            // reply ever comes.
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            try
            {
                var port = ((IPEndPoint)silent.LocalEndpoint).Port;
                var channel = ClientChannelFactory.CreateExtendedChannel(new List<Uri> { new Uri("http://127.0.0.1:" + port + "/") });
                channels.Add(channel);
                // With 500 ms, the 5-second bound below shows the login gives up on AddpTimeout
                // and not on some longer wait.
                channel.AddpTimeout = 500;
                var errors = new List<ChannelErrorArgs>();
                channel.Error += (s, e) => errors.Add(e);
                var sw = Stopwatch.StartNew();

                LoginInfo info = channel.Login("100", "1234");

                Assert.True(sw.Elapsed < TimeSpan.FromSeconds(5));
                Assert.False(info.IsAuthenticated);
                // Exactly one Error is raised, and it carries a TimeoutException.
                Assert.IsType<TimeoutException>(errors.Single().Exception);
            }
            finally
            {
                silent.Stop();
            }
        }
    }
}
