/*
 * Narrows ConfigurationManager to a single section fixed when the instance is built. It adds typed
 * getters that format the default as text, read through the base methods, and convert the result
 * back with Convert.ChangeType. Setters format values with Convert.ToString, and null becomes an
 * empty string.
 */
using System;

namespace CRMPluginUtils
{
    public class PluginConfigurationManager : ConfigurationManager
    {
        private readonly string _sectionName;

        /// <summary>
        /// The default is passed as text, so a missing key returns the default's own text, which is
        /// converted back; with default 30 and the key absent, GetValue&lt;int&gt; reads "30" and
        /// returns 30. Text that cannot be converted to T makes Convert.ChangeType throw.
        /// </summary>
        private T getValue<T>(T defaultValue, Func<string, string, string> getValue)
        {
            // A null default becomes the empty string, so a missing key yields "" before
            // conversion.
            string defaultStrValue = (defaultValue == null ? string.Empty : defaultValue.ToString());

            return (T)Convert.ChangeType(getValue(this._sectionName, defaultStrValue), typeof(T));
        }
        private static string getStringValue<T>(T value)
        {
            return value == null ? string.Empty : Convert.ToString(value);
        }
        public PluginConfigurationManager(string fileName, string sectionName)
            : base(fileName)
        {
            this._sectionName = sectionName;
        }
        public PluginConfigurationManager(string folderName, string fileName, string sectionName)
            : base(folderName, fileName)
        {
            this._sectionName = sectionName;
        }

        public string GetCryptedValue(string key, string defaultValue)
        {
            // The three-argument call inside the lambda resolves to the base GetCryptedValue, so
            // only a stored value that differs from the default is decrypted.
            return this.getValue<string>(defaultValue, (s, dv) => this.GetCryptedValue(s, key, dv));
        }
        public T GetValue<T>(string key, T defaultValue)
        {
            return this.getValue<T>(defaultValue, (s, dv) => this.GetValue(s, key, dv));
        }
        public void SetCryptedValue(string key, string value)
        {
            this.SetCryptedValue(this._sectionName, key, getStringValue(value));
        }
        public void SetValue<T>(string key, T value)
        {
            this.SetValue(this._sectionName, key, getStringValue(value));
        }
    }
}
