/*
 * Three notification levels; None is zero and Alarm is two.
 */
namespace _soldeLin.Helpers
{
    public enum NotifyType
    {
        None,
        Attention,
        Alarm
    }
}
