/*
 * Checks that PhoneDevice.Serialize writes its BLF keys in a form XElement can read back. The XML
 * declaration and the xsi and xsd namespace declarations are removed by exact string replacement.
 * The asserts then check that each key is a BLF element under BLFS, with its number, type, type ID
 * and ID as attributes and its value as element text.
 */
using System.Linq;
using System.Xml.Linq;
using _soldeLin.GeneratedFromXsd;
using Xunit;

namespace soldeLin.Tests
{
    /// <summary>
    /// The key list the BLF settings send (PhoneDevice.Serialize, stripped as BlfSettingsWindow
    /// strips it) has the shape JoinBusyLamps reads back.
    /// </summary>
    public class KeyListTests
    {
        [Fact]
        public void SerializedKeyListReadsBackAsTheBusyLampsParseIt()
        {
            var device = new PhoneDevice();
            // The value holds three lines separated by newlines, which must survive serialization
            // unchanged.
            device.BLFS.Add(new BLF { BLFNo = 2, BLFType = BLFType.CustomSpeedDial, BLFTypeID = 2, ID = "-1", Value = "200\nAnn\nLee" });
            device.BLFS.Add(new BLF { BLFNo = 5, BLFType = BLFType.QueueLogin, BLFTypeID = 4, ID = "LOGGEDINQUEUE", Value = "*62" });

            // The replacements only match this exact declaration and attribute text; if the output
            // differs, the two DoesNotContain checks fail.
            var plain = device.Serialize()
                .Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", "")
                .Replace(" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"", "")
                .Replace(" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"", "");
            Assert.DoesNotContain("<?xml", plain);
            Assert.DoesNotContain("xmlns", plain);

            var keys = XElement.Parse(plain).Element("BLFS").Elements("BLF").ToList();
            Assert.Equal(2, keys.Count);
            Assert.Equal("2", keys[0].Attribute("BLFNo").Value);
            Assert.Equal("2", keys[0].Attribute("BLFTypeID").Value);
            Assert.Equal("200\nAnn\nLee", keys[0].Value);
            Assert.Equal("LOGGEDINQUEUE", keys[1].Attribute("ID").Value);
            // The BLFType enum is written by name, not by number.
            Assert.Equal("QueueLogin", keys[1].Attribute("BLFType").Value);
        }
    }
}
