using System;

namespace _soldeLin.Helpers
{
    /// <summary>
    /// Bits of a server connection's CallCapabilitiesMask (ActiveCallFuncs tests the transfer bit
    /// as 8).
    /// </summary>
    [Flags]
    public enum CallCapabilities
    {
        Transfer = 8
    }
}
