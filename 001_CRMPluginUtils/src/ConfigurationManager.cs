/*
 * Reads and writes settings in an INI-style file through the Windows private-profile functions.
 * Each instance is bound to one file path, built from a folder and a file name, with the folder
 * defaulting to a fixed subfolder of the user's roaming ApplicationData. Plain values are stored
 * as text. The crypted variants pass the text through a TripleDES crypter built when the instance
 * is created. The folder is created on demand before any write.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace CRMPluginUtils
{
    public class ConfigurationManager
    {
        #region Private Methods

        /// <summary>
        /// Win32 GetPrivateProfileString: copies the value of section/key into retValue, or defStr
        /// when the key or file is missing.
        /// </summary>
        [DllImport("Kernel32", CharSet = CharSet.Auto)]
        private static extern int GetPrivateProfileString(
            [MarshalAs(UnmanagedType.LPTStr)]
            string section,
            [MarshalAs(UnmanagedType.LPTStr)]
            string key,
            [MarshalAs(UnmanagedType.LPTStr)]
            string defStr,
            [MarshalAs(UnmanagedType.LPTStr)]
            StringBuilder retValue,
            int nMaxSise,
            [MarshalAs(UnmanagedType.LPTStr)]
            string filePath);
        /// <summary>
        /// Win32 WritePrivateProfileString: writes section/key=value into the file and returns zero
        /// on failure.
        /// </summary>
        [DllImport("Kernel32", CharSet = CharSet.Auto)]
        private static extern int WritePrivateProfileString(
            [MarshalAs(UnmanagedType.LPTStr)]
            string section,
            [MarshalAs(UnmanagedType.LPTStr)]
            string key,
            [MarshalAs(UnmanagedType.LPTStr)]
            string strValue,
            [MarshalAs(UnmanagedType.LPTStr)]
            string filePath);

        #endregion
        #region Constructor

        public ConfigurationManager(string folderName, string fileName)
        {
            this.initialize(folderName, fileName);
        }
        /// <summary>
        /// Uses a fixed subfolder of the current user's roaming ApplicationData as the folder.
        /// </summary>
        public ConfigurationManager(string fileName)
        {
            this.initialize(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BRIVOLIAPhone for Windows"), fileName);
        }

        #endregion
        #region Public Methods

        public string GetValue(string section, string key, string defaultValue)
        {
            return getString(this.filePath, section, key, defaultValue);
        }
        public string GetCryptedValue(string section, string key, string defaultValue)
        {
            string crypted = getString(this.filePath, section, key, defaultValue);
            // A result equal to the default, which includes a missing key, is returned without
            // decrypting; any other stored text must be crypter output.
            return crypted == defaultValue ? crypted : this.crypter.Decrypt(crypted);
        }
        public void SetValue(string section, string key, string value)
        {
            // The directory is created first; the profile write does not create missing folders.
            if (!Directory.Exists(this.folderName))
                Directory.CreateDirectory(this.folderName);

            setString(this.filePath, section, key, value);
        }
        public void SetCryptedValue(string section, string key, string value)
        {
            if (!Directory.Exists(this.folderName))
                Directory.CreateDirectory(this.folderName);

            setString(this.filePath, section, key, this.crypter.Encrypt(value));
        }
        #endregion
        #region Public Properties

        public string FilePath { get { return this.filePath; } }

        #endregion
        #region Private Methods

        private static string getString(string filepath, string section, string key, string defaultValue)
        {
            // The 1024-character buffer caps what is read; longer stored values come back
            // truncated.
            StringBuilder builder = new StringBuilder(1024);
            GetPrivateProfileString(section, key, defaultValue, builder, builder.Capacity, filepath);
            return builder.ToString();
        }
        private static void setString(string filepath, string section, string key, string value)
        {
            int writeOperationResult = WritePrivateProfileString(section, key, value, filepath);
            // A zero return from the write is turned into an UnauthorizedAccessException that
            // names the file.
            if (writeOperationResult == 0)
                throw new System.UnauthorizedAccessException(string.Format("Could not write file '{0}'. Access has been denied.", filepath));
        }
        /// <summary>
        /// Shared by both constructors: it fixes the folder, the full file path and the crypter
        /// used by the crypted getters and setters.
        /// </summary>
        private void initialize(string folderName, string fileName)
        {
            this.folderName = folderName;
            this.filePath = Path.Combine(folderName, fileName);
            this.crypter = new TripleDesCrypter(new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08,
                                                            0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F, 0x10,
                                                            0x11, 0x12, 0x13, 0x14, 0x15, 0x16, 0x17, 0x18 });
        }

        #endregion
        #region Private Fields

        private string folderName;
        private string filePath;
        private TripleDesCrypter crypter;

        #endregion
    }
}
