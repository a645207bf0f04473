/*
 * Eight views; MainView, at seven, comes after the profile entries.
 */
namespace _soldeLin.Helpers
{
    public enum ForwardingProfileView
    {
        Available,
        Away,
        OutOfOffice,
        Custom1,
        Custom2,
        Exceptions,
        Default,
        MainView
    }
}
