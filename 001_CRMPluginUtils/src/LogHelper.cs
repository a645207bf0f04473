/*
 * Appends a timestamped line to a named log file in a fixed subfolder of the given special folder,
 * creating the folder first if needed. The lock keeps writes within the process from overlapping,
 * and every exception is swallowed, so logging never fails the caller.
 */
using System;
using System.IO;

namespace CRMPluginUtils
{
    public class LogHelper
    {
        private static object lockObj = new object();

        public static void Log(Environment.SpecialFolder specialFolder, string fileName, string text)
        {
            lock (lockObj)
            {
                try
                {
                    string folder = Path.Combine(Environment.GetFolderPath(specialFolder), @"BRIVOLIAPhone for Windows\Logs");

                    if (!Directory.Exists(folder))
                        Directory.CreateDirectory(folder);
                    
                    File.AppendAllText(Path.Combine(folder, fileName), DateTime.Now.ToString() + " - " + text + Environment.NewLine);
                }
                catch (Exception)
                {
                }
            }
            
        }
    }
}
