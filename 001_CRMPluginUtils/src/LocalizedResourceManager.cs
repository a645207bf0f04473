/*
 * Serves localized strings from static state shared under one lock: the resource folder, the
 * current culture and a cache holding one ResourceManager per file base name. GetString creates
 * and caches a manager the first time a base name is used. It then looks the name up in the
 * culture last set by ChangeLanguage, or in the culture that was current when the type was
 * initialised.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Reflection;

namespace CRMPluginUtils
{
    public class LocalizedResourceManager
    {
        private static object lockObj = new object();

        private static string startupPath = String.Empty;

        public static string StartupPath
        {
            get
            {
                lock (lockObj)
                {
                    if (String.IsNullOrEmpty(startupPath))
                    {
                        string filePath = Assembly.GetExecutingAssembly().Location;
                        // Keeps the part of the assembly path before the last backslash, so
                        // "C:\App\Utils.dll" becomes "C:\App". Setting the value to null or empty
                        // makes the next read compute it again.
                        startupPath = filePath.Substring(0, filePath.LastIndexOf('\\'));
                    }

                    return startupPath;
                }
            }
            set
            {
                lock (lockObj)
                {
                    startupPath = value;
                }
            }
        }

        private static Dictionary<string, ResourceManager> resourceManagerMap = new Dictionary<string, ResourceManager>();

        private static CultureInfo cultureInfo = CultureInfo.CurrentCulture;

        private LocalizedResourceManager()
        {
        }

        /// <summary>
        /// The language can be changed by the user. We should change the culture in this case.
        /// </summary>
        public static void ChangeLanguage(string cultureName)
        {
            // GetCultureInfo throws for an unknown name, and the previous culture then stays in
            // effect.
            lock (lockObj)
            {
                cultureInfo = CultureInfo.GetCultureInfo(cultureName);
            }
        }

        public static string GetString(string fileBaseName, string resourceName)
        {
            lock (lockObj)
            {
                ResourceManager resourceManager;
                if (resourceManagerMap.ContainsKey(fileBaseName))
                    resourceManager = resourceManagerMap[fileBaseName];
                else
                {
                    // Reading StartupPath here takes lockObj again on the same thread, which a
                    // Monitor lock allows. The folder is read once, when the manager is created,
                    // so changing StartupPath later does not affect base names already cached.
                    resourceManager = new ResourceManager(fileBaseName, StartupPath);
                    resourceManagerMap.Add(fileBaseName, resourceManager);
                }

                try
                {
                    return resourceManager.GetString(resourceName, cultureInfo);
                }
                catch (Exception )
                {
                    // Any lookup failure is replaced by this exception naming the resource, and
                    // the original exception is not kept.
                    throw new ApplicationException(String.Format("Resource '{0}' could not be found in resource files.", resourceName));
                }
            }
        }
    }
}
