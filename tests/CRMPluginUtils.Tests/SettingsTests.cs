/*
 * Exercises the settings layer. PluginConfigurationManager writes typed and encrypted values into
 * an INI file under a plugin section, and a second instance reads them back. ConfigurationManager
 * surfaces a failed write as an exception. The TripleDes and RSA crypters must return a value
 * encrypted by one instance when decrypted by another.
 */
using System;
using System.IO;
using Xunit;

namespace CRMPluginUtils.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void PluginSettings_WrittenPlainAndEncrypted_AreReadBack()
        {
            string folder = Path.Combine(Path.GetTempPath(), "crm-settings-" + Guid.NewGuid());
            try
            {
                PluginConfigurationManager settings = new PluginConfigurationManager(folder, "plugin.ini", "Plugin");
                // The secret has 9 + 120 = 129 characters and includes a non-ASCII letter, so the
                // round trip has to cope with multi-byte text and a long value.
                string secret = "pässword-" + new string('7', 120);
                settings.SetValue("Port", 5060);
                settings.SetValue("AutoLogin", true);
                settings.SetCryptedValue("Password", secret);

                PluginConfigurationManager reread = new PluginConfigurationManager(folder, "plugin.ini", "Plugin");
                Assert.Equal(5060, reread.GetValue("Port", 0));
                Assert.True(reread.GetValue("AutoLogin", false));
                Assert.Equal(secret, reread.GetCryptedValue("Password", ""));
                // Reading the key as plain text gives something other than the secret, so
                // SetCryptedValue stores ciphertext.
                Assert.NotEqual(secret, reread.GetValue("Password", ""));
                // A missing key returns the supplied default instead of trying to decrypt nothing.
                Assert.Equal("none", reread.GetCryptedValue("Missing", "none"));
            }
            finally
            {
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void Settings_AFailedWrite_Throws()
        {
            string folder = Path.Combine(Path.GetTempPath(), "crm-settings-" + Guid.NewGuid());
            try
            {
                // A directory with the INI file's name makes the write fail, and the exception is
                // expected to reach the caller.
                Directory.CreateDirectory(Path.Combine(folder, "folder.ini"));
                Assert.Throws<UnauthorizedAccessException>(() => new ConfigurationManager(folder, "folder.ini").SetValue("Plugin", "Port", "1"));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TripleDes_SecretLongerThanOneRead_ComesBackWhole_AndKeyLengthIsChecked()
        {
            // The key is 24 bytes computed as i * 7 + 1, so it runs from 1 to 162, and both
            // crypter instances get the same bytes.
            byte[] key = new byte[24];
            for (int i = 0; i < key.Length; i++)
                key[i] = (byte)(i * 7 + 1);
            string secret = "pässword-" + new string('7', 120);

            string encrypted = new TripleDesCrypter(key).Encrypt(secret);
            Assert.NotEqual(secret, encrypted);
            Assert.Equal(secret, new TripleDesCrypter(key).Decrypt(encrypted));
            // A five-character key string is refused with ArgumentException when the crypter is
            // constructed.
            Assert.Throws<ArgumentException>(() => new TripleDesCrypter("short"));
        }

        [Fact]
        public void Rsa_ValueEncryptedEarlier_IsDecryptedByANewInstance()
        {
            // The value is encrypted and decrypted by two separate instances, so the key pair must
            // not be generated per instance.
            string encrypted = new RsaCrypter().Encrypt("s3cret");
            Assert.NotEqual("s3cret", encrypted);
            Assert.Equal("s3cret", new RsaCrypter().Decrypt(encrypted));
        }
    }
}
