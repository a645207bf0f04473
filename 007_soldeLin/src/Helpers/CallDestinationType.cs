/*
 * Five call destination kinds; Extension, at zero, is what an unassigned field of this type holds.
 */
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Runtime.CompilerServices;
using System.ServiceModel;

namespace _soldeLin.Helpers
{
    public enum CallDestinationType
    {
        Extension,
        Mobile,
        VoiceMailBox,
        Intercom,
        Conference
    }
}
