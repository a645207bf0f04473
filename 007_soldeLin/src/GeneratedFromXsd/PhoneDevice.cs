/*
 * Serializes the phone's key list into the server's XML form: a root holding a BLFS element with
 * one BLF element per key.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace _soldeLin.GeneratedFromXsd
{
    /// <summary>
    /// The phone's key list as the server keeps it:
    /// &lt;PhoneDevice&gt;&lt;BLFS&gt;&lt;BLF BLFNo=".." BLFType=".." BLFTypeID=".." ID=".."&gt;value&lt;/BLF&gt;...
    /// (the same shape JoinBusyLamps reads back).
    /// </summary>
    [XmlRoot("PhoneDevice")]
    public class PhoneDevice
    {
        /// <summary>
        /// Starts as an empty list, so a new device serializes to an empty BLFS element.
        /// </summary>
        private List<BLF> _blfs = new List<BLF>();

        [XmlArray("BLFS")]
        [XmlArrayItem("BLF")]
        public List<BLF> BLFS
        {
            get { return _blfs; }
            set { _blfs = value; }
        }

        public string Serialize()
        {
            using (var stream = new MemoryStream())
            {
                // UTF8Encoding(false) keeps the byte order mark out of the stream, so the returned
                // text does not begin with one.
                using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                    new XmlSerializer(typeof(PhoneDevice)).Serialize(writer, this);
                // The writer is disposed first, which flushes it; the bytes are then decoded back
                // into a string that keeps the XML declaration.
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }

    public class BLF
    {
        [XmlAttribute]
        public int BLFNo { get; set; }

        [XmlAttribute]
        public BLFType BLFType { get; set; }

        [XmlAttribute]
        public int BLFTypeID { get; set; }

        [XmlAttribute]
        public string ID { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// Written into the BLFType attribute by member name, so renaming a member changes the XML.
    /// </summary>
    public enum BLFType
    {
        BLF,
        SpeedDial,
        CustomSpeedDial,
        SharedParking,
        QueueLogin,
        ProfileStatus,
        Line
    }
}
