// Stand-in for the headset device runtime's COM type library (not available here): the buttons a
// headset reports, as far as the program reads them.
namespace Interop.Plantronics
{
    /// <summary>
    /// A button pressed on the headset: the keypad keys and the reject button.
    /// </summary>
    public enum HeadsetButton
    {
        eHeadsetButtonKey0,
        eHeadsetButtonKey1,
        eHeadsetButtonKey2,
        eHeadsetButtonKey3,
        eHeadsetButtonKey4,
        eHeadsetButtonKey5,
        eHeadsetButtonKey6,
        eHeadsetButtonKey7,
        eHeadsetButtonKey8,
        eHeadsetButtonKey9,
        eHeadsetButtonStar,
        eHeadsetButtonPound,
        eHeadsetButtonReject
    }
}
