/*
 * Nine searchable contact fields, numbered from Extension at zero to Email at eight.
 */
using System.Collections.Concurrent;

namespace _soldeLin.Helpers
{
    public enum SearchContactType
    {
        Extension,
        VoiceMail,
        Mobile,
        Mobile2,
        Home,
        Home2,
        Business,
        Busines2,
        Email,
    }
}
