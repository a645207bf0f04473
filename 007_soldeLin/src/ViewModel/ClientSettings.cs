/*
 * Reads and writes idle-status settings held in a ClientSettings element of an XML document, using
 * XmlSerializer. Parse finds that element, adding an empty one to the document when it is missing,
 * and deserializes it, so an absent element leaves every property at its initializer value.
 * MergeToDocument serializes this instance into a new element and hands it, together with the
 * document's element, to Merge.
 */
using System.ComponentModel;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace _soldeLin.ViewModel
{
    public class ClientSettings
    {
        private static readonly string ClientSettingsElement = "ClientSettings";

        /// <summary>
        /// XmlSerializer leaves out a member whose value equals its DefaultValue, and the
        /// initializers below match these attributes, so an omitted member reads back as the same
        /// default.
        /// </summary>
        [DefaultValue(false)]
        public bool UseIdleStatus { get; set; }
        [DefaultValue(5)]
        public int IdleStatusTime { get; set; } = 5;
        [DefaultValue("DND")]
        public string IdleStatus { get; set; } = "DND";

        public static ClientSettings Parse(XDocument settings)
        {
            var serializer = new XmlSerializer(typeof(ClientSettings));
            
            using (var reader = GetClientSettingsElement(settings).CreateReader())
            {
                return (ClientSettings) serializer.Deserialize(reader);
            }
        }

        public void MergeToDocument(XDocument settings)
        {
            Merge(Serialize(this), GetClientSettingsElement(settings));
        }

        /// <summary>
        /// A null document is replaced by a new local one, so the returned element then belongs to
        /// a document the caller never sees.
        /// </summary>
        private static XElement GetClientSettingsElement(XDocument settings)
        {
            if (settings == null)
                settings = new XDocument();
            
            XElement element = settings.Element(ClientSettingsElement);
            
            if (element == null)
            {
                element = new XElement(ClientSettingsElement);
                settings.Add(element);
            }

            return element;
        }

        private static void Merge(XElement mineClientSettings, XElement theirClientSettings)
        {
            foreach (var mineElement in mineClientSettings.Elements())
            {
            }
        }

        private static XElement Serialize(ClientSettings clientSettings)
        {
            var element = new XElement(ClientSettingsElement);
            var serializer = new XmlSerializer(typeof(ClientSettings));
            
            using (var writer = element.CreateWriter())
            {
                serializer.Serialize(writer, clientSettings);
            }

            return element;
        }
    }
}
