/*
 * Key modifier flags, each a distinct bit, combinable with bitwise OR.
 */
using System;
using System.Windows;

namespace _soldeLin.Helpers
{
    [Flags]
    public enum KeyModifiers
    {
        Alt = 1,
        Control = 2,
        Shift = 4,
        Windows = 8,
        NoRepeat = 0x4000
    }
}
