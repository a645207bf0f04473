/*
 * Lists the calendar targets a conference can go to. The type converter shows each one by its
 * Description, used as a resource key, and OnConfCreate is an async callback taking a
 * ConferenceInfo.
 */
using _soldeLin.Converters;
using System.ComponentModel;
using System.Threading.Tasks;

namespace _soldeLin.ViewModel
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum ConferenceCalendarType
    {
        [Description("Google")]
        Google,
        [Description("Office365")]
        Office365,
        [Description("OutlookOnline")]
        Outlook,
        [Description("iCal")]
        IcsFile,
        [Description("BRIVOLIADirectEmail")]
        TCX
    }

    public delegate Task OnConfCreate(ConferenceInfo info);
}
