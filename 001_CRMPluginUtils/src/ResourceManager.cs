using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace CRMPluginUtils
{
    /// <summary>
    /// Text resources kept beside the plugin as "name=value" files (read by CultureResources):
    /// "baseName.it-IT.txt", "baseName.it.txt", ..., then "baseName.txt" for the neutral culture.
    /// </summary>
    public class ResourceManager
    {
        private readonly string baseName;
        private readonly string folder;
        private readonly Dictionary<string, CultureResources> cultureMap = new Dictionary<string, CultureResources>();

        public ResourceManager(string baseName, string folder)
        {
            this.baseName = baseName;
            this.folder = folder;
        }

        /// <summary>
        /// Looks in the culture's file first, then in its parents' files up to the neutral one;
        /// throws when no file holds the name.
        /// </summary>
        public string GetString(string name, CultureInfo culture)
        {
            for (CultureInfo c = culture; c != null; c = c.Parent)
            {
                CultureResources resources = getResources(c.Name);
                if (resources != null)
                {
                    // GetString throws for a name the file lacks; the parent culture is tried next.
                    try { return resources.GetString(name); }
                    catch (ApplicationException) { }
                }
                if (c.Equals(CultureInfo.InvariantCulture))
                    break;
            }
            throw new ApplicationException("Resource name " + name + " not found.");
        }

        private CultureResources getResources(string cultureName)
        {
            lock (cultureMap)
            {
                CultureResources resources;
                if (!cultureMap.TryGetValue(cultureName, out resources))
                {
                    string fileName = String.IsNullOrEmpty(cultureName) ? baseName + ".txt" : baseName + "." + cultureName + ".txt";
                    resources = CultureResources.Create(Path.Combine(folder, fileName));
                    cultureMap.Add(cultureName, resources);
                }
                return resources;
            }
        }
    }
}
