/*
 * Web meeting sharing modes; each member carries a DescriptionAttribute string, readable by
 * reflection, that differs from the member name.
 */
using System.ComponentModel;

namespace _soldeLin.Helpers
{
    public enum WebMeetingSharingType
    {
        [Description("WebMeeting_SharingNothing")]
        None,
        [Description("WebMeeting_SharingWhiteBoard")]
        WhiteBoard,
        [Description("WebMeeting_SharingScreen")]
        Screen,
        [Description("WebMeeting_SharingBrowser")]
        Browser
    }
}
