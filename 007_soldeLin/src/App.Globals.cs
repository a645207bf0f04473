using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows;
using _soldeLin.Helpers;
using MyPhoneClientChannelNet.PublicAPI;
using MyPhoneCTI;

namespace _soldeLin
{
    /// <summary>
    /// What the program keeps for all its parts: the server channel, the desk phone, settings,
    /// culture. The start is in App.xaml.cs.
    /// </summary>
    public partial class App : Application
    {
        private static IMyPhoneClientChannel _channel;

        /// <summary>
        /// The phone-server channel of the active profile, set once logged in.
        /// </summary>
        public static IMyPhoneClientChannel Channel
        {
            get { return _channel; }
            set
            {
                _channel = value;
                ChannelChanged(value);
            }
        }

        static partial void ChannelChanged(IMyPhoneClientChannel channel);

        /// <summary>
        /// The desk phone driven in CTI mode: the device CTICommand last reported.
        /// </summary>
        public static PhoneDevice PhysicalPhoneDevice { get; set; }

        public static CommandCTI CTICommand { get; private set; }

        /// <summary>
        /// A provisioning file the program was started with (its first argument); Biz reads it
        /// once while initializing.
        /// </summary>
        public static string EmailProvisioningFile { get; set; }

        public static UserConfig UserConfig { get; } = new UserConfig();

        public static string GlobalUserAgent
        {
            get { return ConfigurationConsts.ConfigurationFolderName + " " + VersionHelper.GetClientVersion(); }
        }

        public static string AssemblyDirectory
        {
            get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); }
        }

        /// <summary>
        /// The preferred language of the settings when it overrides the system's, else the
        /// system's.
        /// </summary>
        public static CultureInfo CurrentCulture { get; private set; } = CultureInfo.CurrentUICulture;

        public static string CurrentTwoLetterISOCulture
        {
            get { return CurrentCulture.TwoLetterISOLanguageName; }
        }

        public static bool IsPresenceWindowRequired
        {
            get { return ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow.IsPresenceWindowRequired; }
            set { ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow.IsPresenceWindowRequired = value; }
        }
    }
}
