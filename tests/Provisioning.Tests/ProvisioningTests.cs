/*
 * Checks _obdeLix.Provisioning. ParseProfileXml maps a tconfig XML profile onto properties,
 * including a combined STUN list and an audio codec string. An empty profile URL or malformed XML
 * gives null. The non-public MakeProvisionReq builds SIP request text whose Via branch and Call-ID
 * have fixed forms.
 */
using System.Reflection;
using _obdeLix;
using Xunit;

namespace Provisioning.Tests
{
    public class ProvisioningTests
    {
        /// <summary>
        /// StunServer1 has no matching port element, while StunServer and StunServer2 do. Codecs
        /// lists AMR besides PCMU and G722, and SIPTransport holds a value that is not a transport.
        /// </summary>
        private const string Profile = @"<?xml version=""1.0"" encoding=""utf-8""?>
<tconfig>
  <Extension>101</Extension>
  <AuthID>auth101</AuthID>
  <AuthPass>s3cret</AuthPass>
  <PBXLocalAddr>127.0.0.1</PBXLocalAddr>
  <PBXSipPort>5060</PBXSipPort>
  <UseStun>1</UseStun>
  <StunServer>stun1.test</StunServer>
  <StunServerPort>3478</StunServerPort>
  <StunServer1>stun2.test</StunServer1>
  <StunServer2>stun3.test</StunServer2>
  <StunServerPort2>3479</StunServerPort2>
  <Codecs><codec>PCMU</codec><codec>G722</codec><codec>AMR</codec></Codecs>
  <UseTunnel>true</UseTunnel>
  <TunnelPort>5090</TunnelPort>
  <TunnelPass>tpass</TunnelPass>
  <SIPTransport>abc</SIPTransport>
</tconfig>";

        [Fact]
        public void ParsesTconfigProfile()
        {
            var p = _obdeLix.Provisioning.ParseProfileXml(Profile);

            Assert.Equal("101", p.Extension);
            Assert.Equal("auth101", p.AuthID);
            Assert.Equal("s3cret", p.AuthPassword);
            Assert.Equal((ushort?)5060, p.PBXSipPort);
            Assert.True(p.UseSTUN);
            // a STUN server without its port is left out
            Assert.Equal("stun1.test:3478,stun3.test:3479", p.STUNserversList);
            // Each entry is name/clock rate/channels followed by an enabled flag, with entries
            // separated by ';'. The profile's PCMU and G722 come first and are enabled, the rest
            // follow disabled, and AMR does not appear at all.
            Assert.Equal("PCMU/8000/1,True;G722/16000/1,True;G729/8000/1,False;PCMA/8000/1,False;GSM/8000/1,False;"
                + "speex/8000/1,False;iLBC/8000/1,False;opus/48000/2,False", p.AudioCodecs);
            Assert.True(p.UseTunnel);
            Assert.Equal((ushort?)5090, p.TunnelPort);
            Assert.Equal("tpass", p.TunnelPassword);
            // No tunnel address is given, so the remote address is expected to be PBXLocalAddr.
            Assert.Equal("127.0.0.1", p.TunnelRemoteAddress);
            Assert.Null(p.SIPTransport);
        }

        [Fact]
        public async System.Threading.Tasks.Task EmptyOrBadProfileGivesNull()
        {
            // An empty URL is expected to give null rather than throw.
            Assert.Null(await _obdeLix.Provisioning.DownloadProfile(new ProfileInfo { ProfileURL = "" }));
            // The Extension element is never closed, so the text is not well-formed XML, and the
            // result is null rather than an exception.
            Assert.Null(_obdeLix.Provisioning.ParseProfileXml("<tconfig><Extension>101</tconfig>"));
        }

        [Fact]
        public void SubscribeCarriesBranchAndCallIdInTheirPlaces()
        {
            var prov = new _obdeLix.Provisioning();
            var make = typeof(_obdeLix.Provisioning).GetMethod("MakeProvisionReq", BindingFlags.NonPublic | BindingFlags.Instance);
            var req = (string)make.Invoke(prov, new object[] { "00-11-22-33-44-55", new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 5070), "v", "ua" });

            // The Via header uses the given endpoint. The branch starts with the z9hG4bK prefix
            // SIP uses for branch values, then a dash and 24 lowercase letters.
            Assert.Matches(@"Via: SIP/2\.0/UDP 127\.0\.0\.1:5070;branch=z9hG4bK-[a-z]{24}\r\n", req);
            // The leading CRLF anchors Call-ID at the start of a header line; its value is 16
            // lowercase letters.
            Assert.Matches(@"\r\nCall-ID: [a-z]{16}\r\n", req);
        }
    }
}
