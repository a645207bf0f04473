using System;
using CRMPluginUtils;

namespace _soldeLin
{
    public partial class AccountsData
    {
        public partial class ProfileInfoRow
        {
            /// <summary>
            /// The passwords are kept only in their encrypted columns (AuthPasswordEnc,
            /// TunnelPasswordEnc), as Triple DES text keyed by a GUID of the profile: the
            /// provisioned ID when the server sent them encrypted (CryptoVersion 1), else the
            /// profile's own ID. An empty column reads as an empty password.
            /// </summary>
            public string AuthPasswordDecrypted
            {
                get { return Decrypt(AuthPasswordEnc); }
                set { AuthPasswordEnc = Encrypt(value); }
            }

            public string TunnelPasswordDecrypted
            {
                get { return Decrypt(TunnelPasswordEnc); }
                set { TunnelPasswordEnc = Encrypt(value); }
            }

            private TripleDesCrypter Crypter
            {
                get { return new TripleDesCrypter(new Guid(CryptoVersion == 1 ? ProvisionedID : ID).ToByteArray()); }
            }

            private string Decrypt(string encrypted)
            {
                return string.IsNullOrEmpty(encrypted) ? "" : Crypter.Decrypt(encrypted);
            }

            private string Encrypt(string plain)
            {
                return string.IsNullOrEmpty(plain) ? "" : Crypter.Encrypt(plain);
            }
        }
    }
}
