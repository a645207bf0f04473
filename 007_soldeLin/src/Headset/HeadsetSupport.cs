using System.Linq;
using VCEWindows8Agent;

namespace _soldeLin.Headset
{
    /// <summary>
    /// The program's side of headset support: whether it is on, and the sound device calls play
    /// on (a headset integration accepts its device only when that is the one in use).
    /// </summary>
    static class HeadsetSupport
    {
        /// <summary>
        /// Headset support has no setting of its own: it is on, and an integration becomes active
        /// once its device is attached and selected as the speaker.
        /// </summary>
        public static bool IsHeadsetSupportEnabled()
        {
            return true;
        }

        /// <summary>
        /// The name of the speaker chosen in the settings (SpeakerDeviceGuid), else of the first
        /// playback device; empty without one.
        /// </summary>
        public static string GetSpeakerDeviceName()
        {
            var devices = VCEBizInterface.GetAudioDeviceList() ?? new VCEAudioDeviceInfo[0];
            var settings = ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow;
            string guid = settings != null ? settings["SpeakerDeviceGuid"] as string : null;
            var speaker = devices.FirstOrDefault(d => d.isPlayback && !string.IsNullOrEmpty(guid) && d.guid == guid)
                ?? devices.FirstOrDefault(d => d.isPlayback);
            return speaker != null ? speaker.name ?? string.Empty : string.Empty;
        }
    }
}
