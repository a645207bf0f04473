/*
 * Merges a collection of external contacts and exposes an integer WasAdded count.
 */
using System.Collections.Generic;
using ExternalContacts;

namespace _soldeLin.ExternalContacts
{
    public interface IMergeContactsTool
    {
        void Merge(ICollection<IExternalContact> external);

        int WasAdded { get; }
    }
}
