/*
 * Three presence list orderings: by extension, or by name in either order.
 */
using System.Collections.Concurrent;
using _soldeLin.Helpers.Concurrent;
using _soldeLin.ViewModel;

namespace _soldeLin.Helpers
{
    public enum PresenceColumnOrder
    {
        Extension,
        FirstNameLastName,
        LastNameFirstName
    }
}
