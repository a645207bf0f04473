/*
 * Holds one compile-time error code constant, 407, for an unsupported PBX.
 */
using System;
using Plantronics.UC.SpokesWrapper;

namespace _soldeLin.Helpers
{
    public static class PBXErrorCodes
    {
        public const Int32 CODE_UNSUPPORTED_PBX = 407;
    }
}
