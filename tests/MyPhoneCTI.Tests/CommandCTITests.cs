/*
 * Checks that CommandCTI turns a model-definitions XML and a SIP registration into a PhoneDevice
 * whose CTI commands go out as HTTP GET requests. Device writes Defs, with the port filled in, to
 * a temporary file. It initializes a CommandCTI from that file, captures the device passed to
 * OnDeviceUpdate, and applies one FullUpdate registration. The tests then aim the commands at a
 * local DeskPhone listener and compare the requests it recorded. The last test empties a device
 * with Reset and reloads it through the non-public Init.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using MyPhone.Notifications;
using Xunit;

namespace MyPhoneCTI.Tests
{
    public class CommandCTITests
    {
        // two models; only the second one's commands belong to "DeskPhone X1"
        private const string Defs = @"<doc>
  <profile>
    <supportedmodels><ua>OtherPhone</ua></supportedmodels>
    <cticommands><option value=""hold"">http://%%desktopphone_ipaddress%%:{0}/hold</option></cticommands>
  </profile>
  <profile>
    <supportedmodels><ua>DeskPhone X1</ua></supportedmodels>
    <supportedfunctions><supported>makecall</supported></supportedfunctions>
    <cticommands delim=""-"">
      <option value=""make_call"">http://%%desktopphone_ipaddress%%:{0}/cmd?user=%%deskphone_useraccount%%&amp;dial=%%dialled_number%%</option>
      <option value=""send_dtmf_5"">http://%%desktopphone_ipaddress%%:{0}/key?k=5</option>
    </cticommands>
  </profile>
</doc>";

        /// <summary>
        /// Returns null if OnDeviceUpdate is not raised while OnRegistrationUpdate runs. The
        /// temporary file is deleted once the registration has been applied, even when a step
        /// throws.
        /// </summary>
        private static PhoneDevice Device(int port, string contact, string userAgent)
        {
            // A GUID file name keeps concurrent tests from sharing or deleting each other's file.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(file, string.Format(Defs, port));
            try
            {
                var cti = new CommandCTI();
                cti.Initialize(file);
                PhoneDevice dev = null;
                // The handler must be attached before the registration update, because that call
                // is where the device is expected to be raised.
                cti.OnDeviceUpdate += d => dev = d;
                cti.OnRegistrationUpdate(new Registration { Action = ActionType.FullUpdate, Id = 7, Contact = contact, UserAgent = userAgent });
                return dev;
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void RegisteredDeskPhoneTakesCommandsOverHttp()
        {
            using (var phone = new DeskPhone())
            {
                // The contact carries an explicit port and a transport parameter. The user agent
                // is the model name from the second profile followed by a version.
                var dev = Device(phone.Port, "sip:101@127.0.0.1:5062;transport=udp", "DeskPhone X1 2.0");
                // The username and password set here show up in each recorded request as the
                // decoded Basic credentials.
                dev.Username = "alice";
                dev.Password = "pw";

                Assert.Equal("127.0.0.1", dev.Contact.Host);
                Assert.Equal(5062, dev.Contact.Port);
                Assert.False(dev.IsModelSupported); // loopback is not a LAN address to isIPLocal
                // The flags equal MakeCall alone, although the profile also defines a send_dtmf_5
                // option.
                Assert.Equal(CTISupportedCommands.MakeCall, dev.GetSupportedCTICommands());
                Assert.Equal(new[] { "makecall" }, dev.GetSupportedFunctions());

                // Trace for "12#": with delim "-" each character is followed by a dash, and '#' is
                // percent-encoded, giving dial=1-2-%23-.
                dev.MakeCall("12#");
                Assert.True(dev.PressDialKey('5'));
                // No option exists for key 6, so the call returns false and sends nothing;
                // Requests holds only two entries.
                Assert.False(dev.PressDialKey('6'));

                Assert.Equal(new[] { "GET /cmd?user=alice&dial=1-2-%23- alice:pw", "GET /key?k=5 alice:pw" }, phone.Requests);
            }
        }

        [Fact]
        public void ModelIsSupportedOnlyWhenKnownAndOnLan()
        {
            Assert.True(Device(1, "sip:101@192.168.1.20", "DeskPhone X1 2.0").IsModelSupported);

            var unknown = Device(1, "sip:101@192.168.1.20", "SoftPhone 1.0");
            Assert.False(unknown.IsModelSupported);
            Assert.Equal(CTISupportedCommands.None, unknown.GetSupportedCTICommands());
        }

        [Fact]
        public void DeviceLoadsAgainAfterReset()
        {
            using (var phone = new DeskPhone())
            {
                var dev = Device(phone.Port, "sip:101@127.0.0.1", "DeskPhone X1 2.0");
                // After Reset the device has no commands, so pressing 5 returns false and sends no
                // request.
                dev.Reset();
                Assert.False(dev.PressDialKey('5'));

                var defs = new XmlDocument();
                defs.LoadXml(string.Format(Defs, phone.Port));
                // Init is a private instance method that takes the definitions document and a
                // registration and returns bool, so it is reached by reflection.
                var init = dev.GetType().GetMethod("Init", BindingFlags.NonPublic | BindingFlags.Instance);
                var reg = new Registration { Action = ActionType.FullUpdate, Id = 7, Contact = "sip:101@127.0.0.1", UserAgent = "DeskPhone X1 2.0" };
                Assert.True((bool)init.Invoke(dev, new object[] { defs, reg }));

                Assert.True(dev.PressDialKey('5'));
                // A single entry means the earlier false press sent nothing. The "-" shows that no
                // Basic credentials were sent, because this device never had Username or Password
                // set.
                Assert.Equal(new[] { "GET /key?k=5 -" }, phone.Requests);
            }
        }
    }
}
