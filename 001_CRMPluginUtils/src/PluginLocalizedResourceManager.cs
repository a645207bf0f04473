/*
 * Prefixes each resource name with the type name of the object being localized, then looks it up
 * through the shared LocalizedResourceManager.
 */
using System;

namespace CRMPluginUtils
{
    /// <summary>
    /// Summary description for PluginLocalizedResourceManager.
    /// </summary>
    public class PluginLocalizedResourceManager
    {
        private readonly string _localizedFileName;
        private readonly string _prefix;

        public PluginLocalizedResourceManager(string localizedFileName, object objectToLocalize)
        {
            _localizedFileName = localizedFileName;
            // GetType gives the runtime type, so a subclass uses its own name as the prefix.
            _prefix = objectToLocalize.GetType().Name;
        }

        public string GetString(string field)
        {
            // A field of " Title " on a MainForm becomes the key "MainForm.Title".
            return LocalizedResourceManager.GetString(_localizedFileName, String.Format("{0}.{1}", _prefix, field.Trim()));
        }


    }
}
