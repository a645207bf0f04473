/*
 * Loads a plain-text file of key=value lines into a dictionary once, then answers lookups by key.
 * GetString throws for an unknown key, and Create is the only way to build an instance.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace CRMPluginUtils
{
    public class CultureResources
    {
        private Dictionary<string, string> resourceMap;

        private CultureResources(Dictionary<string, string> resourceMap)
        {
            this.resourceMap = resourceMap;
        }

        public string GetString(string resourceName)
        {
            if (resourceMap.ContainsKey(resourceName))
                return resourceMap[resourceName];

            throw new ApplicationException("Resource name " + resourceName + " not found.");
        }

        /// <summary>
        /// Returns null rather than throwing when the file does not exist.
        /// </summary>
        public static CultureResources Create(string filePath)
        {
            if (!File.Exists(filePath))
                return null;

            Dictionary<string, string> resourceMap = new Dictionary<string, string>();

            string[] lines = File.ReadAllLines(filePath);
            foreach (string line in lines)
            {
                string l = line.Trim();
                // Skips blank lines and lines that start with '#'. A line also needs a non-empty
                // key and at least one character after '=', so "Name=" is ignored.
                if (!l.StartsWith("#") && !String.IsNullOrEmpty(l))
                {
                    int pos = l.IndexOf('=');
                    if (pos > 0 && pos < l.Length - 1)
                    {
                        string key = l.Substring(0, pos).TrimEnd(null);
                        // Turns the two-character sequence \n into a real newline, so "Title =
                        // A\nB" gives the key "Title" and a two-line value.
                        string value = l.Substring(pos + 1).TrimStart(null).Replace("\\n", "\n");

                        // A repeated key makes Add throw.
                        resourceMap.Add(key, value);
                    }
                }
            }

            return new CultureResources(resourceMap);
        }
    }
}
