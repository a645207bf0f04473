/*
 * Converts the application's busy-lamp field type into the matching XSD-generated enum, member for
 * member by name.
 */
using System;
using _soldeLin.MyPhoneClient.BusyLamp;

namespace _soldeLin.AppWindows
{
    public static class BusyLampFieldTypeExtensions
    {
        /// <summary>
        /// Each defined member maps to the member of the same name. A new member needs its own case
        /// here.
        /// </summary>
        public static GeneratedFromXsd.BLFType ToXsdEnum( this BusyLampFieldType src)
        {
            switch( src)
            {
                case BusyLampFieldType.BLF:
                    return GeneratedFromXsd.BLFType.BLF;
                case BusyLampFieldType.SpeedDial:
                    return GeneratedFromXsd.BLFType.SpeedDial;
                case BusyLampFieldType.CustomSpeedDial:
                    return GeneratedFromXsd.BLFType.CustomSpeedDial;
                case BusyLampFieldType.SharedParking:
                    return GeneratedFromXsd.BLFType.SharedParking;
                case BusyLampFieldType.QueueLogin:
                    return GeneratedFromXsd.BLFType.QueueLogin;
                case BusyLampFieldType.ProfileStatus:
                    return GeneratedFromXsd.BLFType.ProfileStatus;
                case BusyLampFieldType.Line:
                    return GeneratedFromXsd.BLFType.Line;
                default:
                    // Any value without a case ends here, for example an integer cast to the enum
                    // that names no member. The exception carries the value as it was given.
                    throw new ArgumentOutOfRangeException( "src", src, null);
            }
        }
    }
}
