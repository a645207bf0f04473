// Stand-in for the desktop communications client SDK (not available here): a contact, its
// information and its endpoints, with only the members the program calls.
namespace Microsoft.Lync.Model
{
    public enum ContactInformationType
    {
        DisplayName,
        ContactEndpoints
    }

    public enum ContactEndpointType
    {
        WorkPhone,
        MobilePhone,
        HomePhone,
        OtherPhone
    }

    /// <summary>
    /// One way to reach a contact, e.g. "tel:+4930123" as a work phone.
    /// </summary>
    public sealed class ContactEndpoint
    {
        internal ContactEndpoint(ContactEndpointType type, string uri)
        {
            Type = type;
            Uri = uri;
        }

        public ContactEndpointType Type { get; private set; }
        public string Uri { get; private set; }
    }

    /// <summary>
    /// A contact known by URI. Its information comes from the client's directory once signed in;
    /// the stand-in client never signs in, so every item reads as null (no name, no endpoints).
    /// </summary>
    public sealed class Contact
    {
        internal Contact(string uri)
        {
            Uri = uri;
        }

        internal string Uri { get; private set; }

        /// <summary>
        /// DisplayName is a string, ContactEndpoints a List&lt;object&gt; of ContactEndpoint; null
        /// when the client does not know the item.
        /// </summary>
        public object GetContactInformation(ContactInformationType informationType)
        {
            return null;
        }
    }
}
