/*
 * Fixed locations for the phone's settings file, its backup and its logo, all inside one folder
 * under the user's roaming application data, plus a relative web-service path.
 */
using System;
using Microsoft.Win32;
using System.Windows;

namespace _soldeLin
{
    public static class ConfigurationConsts
    {
        internal const string ConfigurationFolderName = "BRIVOLIAPhone for Windows";
        /// <summary>
        /// Evaluated once at type initialization; the parts are joined with a literal backslash, so
        /// the paths are in Windows form.
        /// </summary>
        private static readonly string ConfigurationFolderPath = string.Format("{0}\\{1}", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ConfigurationFolderName);
        private const string ConfigurationFileName = "BRIVOLIAPhone.xml";
        private const string ConfigurationBackupFileName = "BRIVOLIAPhone.xml.back";

        public static readonly string ConfigurationFullPath = string.Format("{0}\\{1}", ConfigurationFolderPath, ConfigurationFileName);
        public static readonly string ConfigurationBackupFullPath = string.Format("{0}\\{1}", ConfigurationFolderPath, ConfigurationBackupFileName);

        public static readonly string LogoImageFullPath = string.Format("{0}\\logo.png", ConfigurationFolderPath);

        public static readonly string MyPhoneUrl = "/MyPhone/MPWebService.asmx";
    }
}
