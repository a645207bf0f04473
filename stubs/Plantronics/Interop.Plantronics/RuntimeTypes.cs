// Stand-in for the headset device runtime's COM type library (not available here): the types
// that the program's own embedded copies of the runtime's interfaces (007
// src/Interop/Plantronics) name in their signatures. Nothing calls into them, so they carry no
// members.
namespace Interop.Plantronics
{
    /// <summary>The runtime's session with one registered application.</summary>
    public interface COMSession
    {
    }

    /// <summary>The user's preferences held by the runtime.</summary>
    public interface COMUserPreference
    {
    }

    /// <summary>The runtime's view of the calls of all registered applications.</summary>
    public interface COMCallManagerState
    {
    }

    /// <summary>What a device-state event carries.</summary>
    public interface COMStateDeviceEventArgs
    {
    }

    /// <summary>What a call-state event carries.</summary>
    public interface COMCallEventArgs
    {
    }

    /// <summary>Battery details of a wireless headset.</summary>
    public interface COMBatteryInfo
    {
    }

    public enum DeviceAudioState
    {
    }

    public enum DeviceBatteryLevel
    {
    }

    public enum DeviceHeadsetState
    {
    }

    public enum COMMuteAlertValues
    {
    }

    public enum COMLineType
    {
    }

    public enum COMDeviceType
    {
    }

    public enum COMRingTone
    {
    }

    public enum COMVolumeLevel
    {
    }

    public enum COMCustomData
    {
    }
}
