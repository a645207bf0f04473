using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using MyPhonePlugins;
using PluginTestHelpers;
using Xunit;

namespace CRMPluginUtils.Tests
{
    /// <summary>
    /// A CRM plug-in's notifier as a plug-in writes one: it hands its handler methods to the
    /// program's call handler and shows / stores what the base class decides. The base class reads
    /// its settings (GeneralConfiguration, defaults when the INI file is absent) at every step.
    /// </summary>
    public class CallNotifierTests
    {
        const int Timeout = 5000;

        class TestNotifier : AbsCallNotifier, IDisposable
        {
            public readonly BlockingCollection<string> Shown = new BlockingCollection<string>();
            public readonly BlockingCollection<CallInformation> Stored = new BlockingCollection<CallInformation>();
            readonly string logFile;

            public TestNotifier(IMyPhoneCallHandler handler, string logFile) : base(logFile, handler)
            {
                this.logFile = logFile;
                handler.OnCallStatusChanged += onCallStatusChanged;
                handler.OnMyPhoneStatusChanged += onMyPhoneStatusChanged;
            }

            public CallStatus Dial(ContactInfo contact) { return MakeCall(contact); }

            protected override ContactInfo onShowContact(string contactNumber, bool createIfNotFound)
            {
                Shown.Add(contactNumber);
                return new ContactInfo("id-" + contactNumber, contactNumber, ContactTypes.Contact);
            }

            protected override void onStoreCallInformation(CallInformation callInformation)
            {
                Stored.Add(callInformation);
            }

            string LogPath
            {
                get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"BRIVOLIAPhone for Windows\Logs", logFile); }
            }

            /// <summary>
            /// Each status change is handled on the thread pool; the base class logs under its lock
            /// before it acts, so once the line is there the next change is handled after it.
            /// The log is read sharing write: a plain read would refuse the notifier's append, and
            /// the logger drops a line it can't write.
            /// </summary>
            public void WaitLog(string text)
            {
                DateTime end = DateTime.Now.AddMilliseconds(Timeout);
                while (!(File.Exists(LogPath) && ReadLog().Contains(text)))
                {
                    Assert.True(DateTime.Now < end, "not logged: " + text);
                    Thread.Sleep(20);
                }
            }

            string ReadLog()
            {
                using (StreamReader reader = new StreamReader(new FileStream(LogPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    return reader.ReadToEnd();
            }

            public void Dispose() { File.Delete(LogPath); }
        }

        static T Take<T>(BlockingCollection<T> items)
        {
            T item;
            Assert.True(items.TryTake(out item, Timeout), "nothing came");
            return item;
        }

        [Fact]
        public void InboundCall_RingConnectEnd_ShowsContactOnRing_AndStoresTheAnsweredCall()
        {
            FakeCallHandler handler = new FakeCallHandler { Number = "101" };
            using (TestNotifier notifier = new TestNotifier(handler, "notifier-in-" + Guid.NewGuid() + ".log"))
            {
                handler.Fire(MyPhoneStatus.Ok);
                handler.Fire(new Call { CallID = "12:1", Incoming = true, State = CallState.Ringing, OtherPartyNumber = "5551234" });
                Assert.Equal("5551234", Take(notifier.Shown));
                handler.Fire(new Call { CallID = "12:1", Incoming = true, State = CallState.Connected, OtherPartyNumber = "5551234" });
                notifier.WaitLog("Call connected - callType='Inbound' - callId='12'");
                handler.Fire(new Call { CallID = "12:1", Incoming = true, State = CallState.Disconnected, OtherPartyNumber = "5551234" });

                CallInformation stored = Take(notifier.Stored);
                Assert.Equal(CallTypes.Inbound, stored.CallType);
                Assert.Equal(CallStates.Answered, stored.CallState);
                Assert.Equal("5551234", stored.ContactNumber);
                Assert.Equal("id-5551234", stored.ContactInfo.Id);
                Assert.True(stored.PopUpShown);
                Assert.Empty(notifier.Shown);
            }
        }

        [Fact]
        public void MakeCall_DialsDigits_AndTheCallRingingOurExtension_IsStoredAsOutbound()
        {
            FakeCallHandler handler = new FakeCallHandler { Number = "101" };
            using (TestNotifier notifier = new TestNotifier(handler, "notifier-out-" + Guid.NewGuid() + ".log"))
            {
                handler.Fire(MyPhoneStatus.Ok);
                ContactInfo contact = new ContactInfo("lead-7", "+49 (30) 1234", ContactTypes.Lead);
                notifier.Dial(contact);
                Assert.Equal("make +49301234", Take(handler.Requests));

                // the server first rings our own extension for a call we asked for
                handler.Fire(new Call { CallID = "20:1", Incoming = true, State = CallState.Ringing, OtherPartyNumber = "101" });
                notifier.WaitLog("Outbound Call added to table.");
                handler.Fire(new Call { CallID = "20:2", Incoming = true, State = CallState.Connected, OtherPartyNumber = "+49301234" });
                notifier.WaitLog("Call connected - callType='Outbound' - callId='20'");
                handler.Fire(new Call { CallID = "20:2", Incoming = true, State = CallState.Disconnected, OtherPartyNumber = "+49301234" });

                CallInformation stored = Take(notifier.Stored);
                Assert.Equal(CallTypes.Outbound, stored.CallType);
                Assert.Equal(CallStates.Answered, stored.CallState);
                Assert.Equal("+49 (30) 1234", stored.ContactNumber);
                Assert.Same(contact, stored.ContactInfo);
                Assert.Empty(notifier.Shown);
            }
        }
    }
}
