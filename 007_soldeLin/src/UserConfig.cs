using System.Configuration;

namespace _soldeLin
{
    /// <summary>
    /// The program's own settings, from the appSettings section of its .config file (e.g.
    /// EnableVCELogging, MaxUploadSizeKb).
    /// </summary>
    public class UserConfig
    {
        public string GetString(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        /// <summary>
        /// A missing or non-numeric value gives defaultValue.
        /// </summary>
        public int GetInt(string key, int defaultValue)
        {
            int value;
            return int.TryParse(GetString(key), out value) ? value : defaultValue;
        }
    }
}
