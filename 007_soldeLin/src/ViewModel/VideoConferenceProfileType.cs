/*
 * Enumerates two video conference profile kinds: web meeting and webinar.
 */
namespace _soldeLin.ViewModel
{
    public enum VideoConferenceProfileType
    {
        WebMeeting,
        Webinar
    }
}
