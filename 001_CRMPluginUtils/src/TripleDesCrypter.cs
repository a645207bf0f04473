/*
 * Encrypts and decrypts UTF-8 strings with TripleDES and carries the ciphertext as Base64. The key
 * and IV are fixed in the constructor and reused for every call. Zero padding rounds the data up
 * to whole blocks, so Decrypt strips trailing NUL characters, which also removes any NULs that
 * ended the original text.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace CRMPluginUtils
{
    public class TripleDesCrypter
    {
        private TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();

        /// <summary>
        /// Rounds the length up to whole 8-byte TripleDES blocks. For example, 13 bytes give 8 + 8
        /// * 1 = 16, 16 bytes give 16, and an empty array gives 0.
        /// </summary>
        private int getRealLength(byte[] array)
        {
            if (array.Length % (tripleDES.BlockSize / 8) > 0)
                return ((tripleDES.BlockSize / 8) + 8 * (array.Length / (tripleDES.BlockSize / 8)));
            else
                return (8 * (array.Length / (tripleDES.BlockSize / 8)));
        }

        private byte[] encryptData(string strToEncrypt)
        {
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, tripleDES.CreateEncryptor(key, IV), CryptoStreamMode.Write);

            byte[] encryptingBytes = Encoding.UTF8.GetBytes(strToEncrypt);
            cs.Write(encryptingBytes, 0, encryptingBytes.Length);
            // Closing the CryptoStream writes the final padded block into ms, so it must happen
            // before the buffer is read.
            cs.Close();
            ms.Close();

            int realLength = getRealLength(encryptingBytes);
            byte[] encryptedBytes = new byte[realLength];

            // GetBuffer can be longer than the data written, so only the rounded ciphertext length
            // is copied out.
            for (int i = 0; i < realLength; i++)
                encryptedBytes[i] = ms.GetBuffer()[i];

            return encryptedBytes;
        }

        private string decryptData(byte[] encryptedBytes)
        {
            MemoryStream ms = new MemoryStream();
            ms.Write(encryptedBytes, 0, encryptedBytes.Length);
            ms.Seek(0, SeekOrigin.Begin);
            CryptoStream cs = new CryptoStream(ms, tripleDES.CreateDecryptor(key, IV), CryptoStreamMode.Read);

            MemoryStream plain = new MemoryStream();
            cs.CopyTo(plain);
            byte[] dest = plain.ToArray();

            cs.Close();
            ms.Close();

            return Encoding.UTF8.GetString(dest);
        }

        private byte[] key;
        private byte[] IV;

        private void initialize(byte[] key, byte[] IV)
        {
            // Allows 16-byte or 24-byte keys, and the IV must be the same length as the key.
            if (key.Length != 24 && key.Length != 16)
                throw new ArgumentException("Key Length must be 16 or 24.");

            if (key.Length != IV.Length)
                throw new ArgumentException("Key and Initialization Vector Length must be equal.");

            this.key = key;
            this.IV = IV;

            // Setting the padding here makes every later encryptor and decryptor use it.
            tripleDES.Padding = PaddingMode.Zeros;
        }

        public TripleDesCrypter(byte[] key, byte[] IV)
        {
            initialize(key, IV);
        }

        /// <summary>
        /// With a single argument, the key also serves as the IV.
        /// </summary>
        public TripleDesCrypter(byte[] key)
        {
            initialize(key, key);
        }

        /// <summary>
        /// Lengths are checked on the UTF-8 bytes, so any non-ASCII character counts as more than
        /// one byte.
        /// </summary>
        public TripleDesCrypter(string keyStr, string IVStr)
        {
            initialize(Encoding.UTF8.GetBytes(keyStr), Encoding.UTF8.GetBytes(IVStr));
        }

        public TripleDesCrypter(string keyStr)
        {
            initialize(Encoding.UTF8.GetBytes(keyStr), Encoding.UTF8.GetBytes(keyStr));
        }

        public string Encrypt(string strToEncrypt)
        {
            return Convert.ToBase64String(encryptData(strToEncrypt));
        }

        public string Decrypt(string strToDecrypt)
        {
            return decryptData(Convert.FromBase64String(strToDecrypt)).TrimEnd('\x00');
        }
    }
}
