/*
 * Represents one line: its configuration, registration and unregistration, creation of outgoing
 * calls, and bookkeeping values (last code, profile keys, registration attempt, registered line
 * index) kept as get/set pairs.
 */
using System.Runtime.InteropServices;

namespace VCEWindows8Agent
{
    public interface IVCELine
    {
        /// <summary>
        /// Set and get use VCELineSetCfg, while the registered configuration comes back as a
        /// different type, VCELineCfg.
        /// </summary>
        void setConfiguration(VCELineSetCfg lineCfg);
        VCELineSetCfg getConfiguration();
        VCELineCfg getRegisteredLineConfiguration();

        [return: MarshalAs(UnmanagedType.U1)]
        bool Register();

        [return: MarshalAs(UnmanagedType.U1)]
        bool Unregister();

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsRegistered();

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsRegisteringActive();

        /// <summary>
        /// Takes the listener when the call is created, where IVCECall otherwise gets one through
        /// setCallListener.
        /// </summary>
        IVCECall makeCall(string destination, IVCECallListener callListener, [MarshalAs(UnmanagedType.U1)] bool isVideoCall);

        int getLastCode();
        void setLastCode(int code);

        void SetProfileKey(string key);
        string GetProfileKey();
        void SetProfileProvisionKey(string key);
        string GetProfileProvisionKey();

        int GetRegistrationAttempt();
        void SetRegistrationAttempt(int attempt);

        int GetRegisteredLineIndex();
        void SetRegisteredLineIndex(int registeredLineIndex);
    }
}
