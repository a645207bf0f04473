/*
 * Gathers the certificates from four current-user certificate stores, plus one certificate bundled
 * in the application resources, and writes them all into one PEM text file in the user's roaming
 * application data folder. The stores are read into a set first. Each certificate is then exported
 * as DER bytes and wrapped in PEM markers, and the bundled certificate is added last. Any failure
 * is logged and swallowed, so callers get no signal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace _soldeLin.Helpers
{
    class CertHelper
    {
        private static readonly StoreName[] TRUSTED_STORES =
            new StoreName[]
                 {
                     StoreName.Root,
                     StoreName.AuthRoot,
                     StoreName.CertificateAuthority,
                     StoreName.TrustedPublisher
                 };


        public static readonly string CERT_LIST_FILE_NAME =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "BRIVOLIAPhone for Windows", "trusted_certs.pem");

        public static void ExportTrustedCertificates()
        {
            try
            {
                // A set, so that a certificate found in more than one store is written only once,
                // as judged by the certificate type's own equality.
                var certs = new HashSet<X509Certificate2>();
                foreach (var store in TRUSTED_STORES)
                {
                    var x509store = new X509Store(store, StoreLocation.CurrentUser);
                    x509store.Open(OpenFlags.ReadOnly);
                    foreach (var cert in x509store.Certificates)
                        certs.Add(cert);
                    x509store.Close();
                }
                var builder = new StringBuilder();
                Action<byte[]> procCert = cert =>
                 {
                     builder.AppendLine("-----BEGIN CERTIFICATE-----");
                     builder.AppendLine(Convert.ToBase64String(cert, Base64FormattingOptions.InsertLineBreaks));
                     builder.AppendLine("-----END CERTIFICATE-----");
                 };
                foreach (var cert in certs)
                    procCert(cert.Export(X509ContentType.Cert));
                // The resource bytes are Base64-encoded as they are, so they must already be DER,
                // not PEM text.
                procCert(Properties.Resources.identrust);
                // This overwrites any earlier export. The folder must already exist; otherwise the
                // constructor throws and the only result is a log entry.
                var writer = new StreamWriter(CERT_LIST_FILE_NAME);
                writer.WriteLine(builder);
                writer.Close();
            }
            catch (Exception exc)
            {
                Log.Error("Error during certificates exporting:");
                Log.Exception(exc);
            }
        }
    }
}
