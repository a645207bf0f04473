/*
 * Headset button events numbered zero to twenty-one; PhoneKey0 through PhoneKey9 take values seven
 * to sixteen.
 */
namespace _soldeLin.Headset
{
    public enum ButtonEvent
    {
        HookSwitch,
        MicMute,
        Redial,
        RejectCall,
        Flash,
        FireAlarm,
        Focus,
        PhoneKey0,
        PhoneKey1,
        PhoneKey2,
        PhoneKey3,
        PhoneKey4,
        PhoneKey5,
        PhoneKey6,
        PhoneKey7,
        PhoneKey8,
        PhoneKey9,
        PhoneKeyStar,
        PhoneKeyPound,
        PhoneKeyClear,
        SpeedDial,
        /// <summary>
        /// The explicit 21 is the value SpeedDial (20) would be followed by anyway.
        /// </summary>
        PseudoHookSwitch = 21
    }
}
