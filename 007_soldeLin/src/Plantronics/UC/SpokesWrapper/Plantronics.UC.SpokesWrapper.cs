/*
 * Support types for a headset wrapper: a DebugPrint logging interface, serial number sources,
 * multiline line types, and two call-state enums with the same Ringing, OnCall and Idle members.
 */
namespace Plantronics.UC.SpokesWrapper
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;


    public interface DebugLogger
    {
        void DebugPrint(string methodname, string str);
    }

    public enum SerialNumberTypes
    {
        Headset,
        Base
    }

    public enum Multiline_LineType
    {
        PC,
        Mobile,
        Deskphone
    }

    public enum MobileCallState
    {
        Ringing,
        OnCall,
        Idle
    }

    public enum OnCallCallState
    {
        Ringing,
        OnCall,
        Idle
    }
}
