using System.IO;
using System.Reflection;

namespace _soldeLin.Properties
{
    /// <summary>
    /// Files shipped inside the program.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The root certificate (DER) that CertHelper always adds to the engine's list of trusted
        /// authorities: IdenTrust Commercial Root CA 1 (Properties/identrust.cer).
        /// </summary>
        internal static byte[] identrust
        {
            get
            {
                using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("_soldeLin.Properties.identrust.cer"))
                using (var bytes = new MemoryStream())
                {
                    stream.CopyTo(bytes);
                    return bytes.ToArray();
                }
            }
        }
    }
}
