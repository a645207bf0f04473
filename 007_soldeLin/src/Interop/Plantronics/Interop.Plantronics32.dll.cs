/*
 * Embedded COM interop types for a headset SDK: an event sink interface, its delegates and a .NET
 * event interface, plus command, device settings, session manager and user preference interfaces.
 * TypeIdentifier marks them as local type-equivalent copies, matched to the COM library by GUID or
 * by scope and name, so no primary interop assembly is needed at run time. Each DispId selects the
 * member in the COM dispatch interface, and MethodImpl InternalCall marks members with no managed
 * body, whose calls the runtime carries out through COM.
 */
namespace Interop.Plantronics
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    /// COM event sink; DispIds 1 and 2 identify the device-state and call-state callbacks that the
    /// COM source calls.
    /// </summary>
    [ComImport, Guid("EC9236BD-B937-4CB5-B5E6-87A7640E3B99"), TypeIdentifier]
    public interface ICOMSessionManagerEvents
    {
        /// <summary>
        /// In with MarshalAs Interface passes the event-args object as a COM interface pointer, in
        /// one direction only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void onDeviceStateChanged([In, MarshalAs(UnmanagedType.Interface)] COMStateDeviceEventArgs deviceEventArgs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void onCallStateChanged([In, MarshalAs(UnmanagedType.Interface)] COMCallEventArgs callEventArgs);
    }

    /// <summary>
    /// Each delegate matches one sink method's signature; the scope GUID and full type name in
    /// TypeIdentifier tie it to the same type library.
    /// </summary>
    [TypeIdentifier("69ED1B66-6D98-4C42-858E-7D8CB2728AB7", "Interop.Plantronics.ICOMSessionManagerEvents_onCallStateChangedEventHandler")]
    public delegate void ICOMSessionManagerEvents_onCallStateChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] COMCallEventArgs callEventArgs);

    [TypeIdentifier("69ED1B66-6D98-4C42-858E-7D8CB2728AB7", "Interop.Plantronics.ICOMSessionManagerEvents_onDeviceStateChangedEventHandler")]
    public delegate void ICOMSessionManagerEvents_onDeviceStateChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] COMStateDeviceEventArgs deviceEventArgs);

    /// <summary>
    /// Events with the same names and argument types as the sink methods; ComEventInterface links
    /// this interface to ICOMSessionManagerEvents as its event source.
    /// </summary>
    [ComEventInterface(typeof(ICOMSessionManagerEvents), typeof(ICOMSessionManagerEvents)), TypeIdentifier("69ED1B66-6D98-4C42-858E-7D8CB2728AB7", "Interop.Plantronics.ICOMSessionManagerEvents_Event")]
    public interface ICOMSessionManagerEvents_Event
    {
        event ICOMSessionManagerEvents_onDeviceStateChangedEventHandler onDeviceStateChanged;
        event ICOMSessionManagerEvents_onCallStateChangedEventHandler onCallStateChanged;
    }

    [ComImport, Guid("FC6DA9A4-63CB-4861-A12B-2C2D48C61E5E"), TypeIdentifier]
    public interface ICOMHostCommand
    {
        /// <summary>
        /// The getter and setter share DispId 2; COM tells them apart as property get versus
        /// property put.
        /// </summary>
        [DispId(2)]
        DeviceAudioState AudioState { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
        [DispId(3)]
        bool mute { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
    }

    [ComImport, Guid("C4B3179D-C7D4-4512-BEA2-DB7862CA6749"), TypeIdentifier]
    public interface ICOMDeviceSettingsExt
    {
        [DispId(25)]
        bool HeadsetConnectedState { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; }
        /// <summary>
        /// MuteAlert's getter and setter share DispId 28, as the other read-write properties here
        /// share theirs.
        /// </summary>
        [DispId(28)]
        COMMuteAlertValues MuteAlert { [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] [param: In] set; }
    }

    [ComImport, TypeIdentifier, Guid("0C6E9EED-80A4-4E6F-9392-9001B8571490")]
    public interface ICOMHostCommandExt
    {
        [DispId(1)]
        DeviceBatteryLevel BatteryLevel { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        /// <summary>
        /// Each line operation takes a COMLineType that picks the link it acts on; SetActiveLink
        /// pairs with IsLineActive, and SetLinkHoldState with GetLinkHoldState.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void SetActiveLink(COMLineType lineType, bool bActive);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        bool IsLineActive(COMLineType lineType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void SetLinkHoldState(COMLineType lineType, bool bHold);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        bool GetLinkHoldState(COMLineType lineType);
        [DispId(10)]
        bool HeadsetDocked { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; }
        /// <summary>
        /// BatteryInfo comes back as a COM interface pointer, marshalled into an interface object.
        /// </summary>
        [DispId(13)]
        COMBatteryInfo BatteryInfo { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// UnmanagedType.Struct on an object return means a VARIANT, so the serial number arrives
        /// as a boxed value whose runtime type callers must check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetSerialNumber(COMDeviceType deviceType);
        /// <summary>
        /// Hex DispIds 0x10 to 0x12 are 16 to 18, following GetSerialNumber at 15.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        void RequestProximity();
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        void EnableProximity(bool bEnable);
        [DispId(0x12)]
        DeviceHeadsetState HeadsetState { [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    [ComImport, Guid("03C77CCF-7154-46BC-913D-9000FC6D7CEC"), TypeIdentifier]
    public interface ICOMDeviceSettings
    {
        [DispId(12)]
        COMRingTone MuteTone { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: In] set; }
        [DispId(14)]
        COMVolumeLevel MuteToneVolume { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [param: In] set; }
        /// <summary>
        /// The buffer crosses as a SAFEARRAY of unsigned bytes (VT_UI1), and dataType names the
        /// custom data kind.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        void SetData([In] COMCustomData dataType, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] buffer);
    }

    [ComImport, Guid("F6DAE359-7E61-4729-B5A7-47C56220794B"), TypeIdentifier]
    public interface ICOMSessionManager
    {
        /// <summary>
        /// Register sends the plugin name as a BSTR and returns the new session through an out
        /// interface pointer; Unregister takes a COMSession of that kind back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Register([MarshalAs(UnmanagedType.BStr)] string PluginName, [MarshalAs(UnmanagedType.Interface)] out COMSession pSession);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Unregister([MarshalAs(UnmanagedType.Interface)] COMSession pSession);
        /// <summary>
        /// Both properties return COM interface objects, under DispIds 3 and 4 after Register and
        /// Unregister.
        /// </summary>
        [DispId(3)]
        COMUserPreference UserPreference { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(4)]
        COMCallManagerState CallManagerState { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, TypeIdentifier, Guid("D1C4A6DD-4843-4950-8FC4-8EB4055D89C7")]
    public interface ICOMUserPreference
    {
        /// <summary>
        /// DefaultSoftphone reads and writes as a BSTR under DispId 4, so .NET strings convert in
        /// both directions.
        /// </summary>
        [DispId(4)]
        string DefaultSoftphone { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
