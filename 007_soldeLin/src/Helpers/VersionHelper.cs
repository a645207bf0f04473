using System.Reflection;

namespace _soldeLin.Helpers
{
    public static class VersionHelper
    {
        /// <summary>
        /// The program's version, e.g. "1.0.0.0".
        /// </summary>
        public static string GetClientVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
