// Stand-in for the desktop communications client SDK (not available here): the running client
// and its contact manager, with only the members the program calls. No desktop client runs on
// this machine, so the client handed out is never signed in and knows no contact details.
using System;
using System.Collections.Generic;

namespace Microsoft.Lync.Model
{
    /// <summary>
    /// The desktop client the program attaches to. One client per process.
    /// </summary>
    public sealed class LyncClient
    {
        private static readonly object Sync = new object();
        private static LyncClient _client;

        private LyncClient()
        {
            ContactManager = new ContactManager();
        }

        public ContactManager ContactManager { get; private set; }

        /// <summary>
        /// Returns the process's client, creating it on first use.
        /// </summary>
        public static LyncClient GetClient(bool separateInstance)
        {
            lock (Sync)
            {
                return _client ?? (_client = new LyncClient());
            }
        }
    }

    /// <summary>
    /// Resolves contacts by URI. The client is not signed in, so a contact carries only its URI.
    /// </summary>
    public sealed class ContactManager
    {
        private readonly Dictionary<string, Contact> _contacts = new Dictionary<string, Contact>(StringComparer.OrdinalIgnoreCase);

        internal ContactManager()
        {
        }

        /// <summary>
        /// The same contact object comes back for the same URI.
        /// </summary>
        public Contact GetContactByUri(string contactUri)
        {
            if (string.IsNullOrEmpty(contactUri))
                throw new ArgumentException("A contact URI is required", nameof(contactUri));

            lock (_contacts)
            {
                Contact contact;
                if (!_contacts.TryGetValue(contactUri, out contact))
                {
                    contact = new Contact(contactUri);
                    _contacts.Add(contactUri, contact);
                }
                return contact;
            }
        }
    }

    /// <summary>
    /// Thrown when no desktop client can be reached.
    /// </summary>
    public class ClientNotFoundException : Exception
    {
        public ClientNotFoundException(string message)
            : base(message)
        {
        }
    }
}
