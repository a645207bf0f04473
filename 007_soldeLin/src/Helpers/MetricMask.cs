/*
 * Match modes: none, contains or starts-with, numbered zero to two.
 */
using System.Linq.Expressions;
using _soldeLin.ViewModel;

namespace _soldeLin.Helpers
{
    public enum MetricMask
    {
        None,
        Contains,
        Starts
    }
}
