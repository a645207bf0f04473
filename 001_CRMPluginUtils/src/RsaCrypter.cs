/*
 * Encrypts and decrypts UTF-8 strings as Base64 text using an RSA key kept in a named key
 * container. Every instance opened for the same user therefore uses the same key pair.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace CRMPluginUtils
{
    public class RsaCrypter
    {
        private RSACryptoServiceProvider rsa;

        public RsaCrypter()
        {
            CspParameters cspParams = new CspParameters();
            cspParams.KeyContainerName = "BRIVOLIA CRM Integration";

            rsa = new RSACryptoServiceProvider(cspParams);
        }

        public string Encrypt(string strToEncrypt)
        {
            byte[] plainBytes = Encoding.UTF8.GetBytes(strToEncrypt);
            // Passing false selects PKCS#1 v1.5 padding, which limits the input to the key size in
            // bytes minus 11.
            byte[] encryptedBytes = rsa.Encrypt(plainBytes, false);
            return Convert.ToBase64String(encryptedBytes);
        }

        public string Decrypt(string strToDecrypt)
        {
            byte[] encryptedBytes = Convert.FromBase64String(strToDecrypt);
            byte[] decryptedBytes = rsa.Decrypt(encryptedBytes, false);
            return Encoding.UTF8.GetString(decryptedBytes);
        }
    }

}
