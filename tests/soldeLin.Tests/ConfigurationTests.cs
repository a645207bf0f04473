/*
 * Checks that ProfilesInfo.Instance saves and loads the accounts configuration. The static
 * constructor points XDG_CONFIG_HOME at a per-run temporary folder before the configuration paths
 * are used. Each test starts with empty accounts and existing folders, and Dispose empties them
 * and deletes the file and its backup. Reload empties the in-memory data and reads the file again.
 * The tests cover a save and reload, falling back to the backup when the file is malformed,
 * defaults when there is no file, encrypting a plain password from an older file, and which edits
 * need reregistering.
 */
using System;
using System.IO;
using _soldeLin;
using Xunit;

namespace soldeLin.Tests
{
    /// <summary>
    /// The accounts configuration: ProfilesInfo writes AccountsData as XML under the user's
    /// application-data folder (here a temporary one) and reads it back at start.
    /// </summary>
    public class ConfigurationTests : IDisposable
    {
        /// <summary>
        /// Format "N" gives 32 hex digits with no hyphens. Being static, the folder is chosen once
        /// for all tests in the class.
        /// </summary>
        private static readonly string ConfigHome = Path.Combine(Path.GetTempPath(), "soldeLin.Tests." + Guid.NewGuid().ToString("N"));

        static ConfigurationTests()
        {
            // read by Environment.GetFolderPath(ApplicationData) under Mono, before the
            // configuration paths are first resolved
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigHome);
        }

        /// <summary>
        /// A process-wide singleton, so state left by one test is visible to the next; the
        /// constructor and Dispose clear it.
        /// </summary>
        private readonly ProfilesInfo _config = ProfilesInfo.Instance;

        public ConfigurationTests()
        {
            // GetFullPath turns a relative configuration path into an absolute one before its
            // folder is created.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(ConfigurationConsts.ConfigurationFullPath)));
            Directory.CreateDirectory(ConfigHome);
            _config.Accounts.Clear();
        }

        public void Dispose()
        {
            _config.Accounts.Clear();
            // File.Delete does nothing for a missing file in an existing folder, so tests that
            // never saved still clean up without error.
            File.Delete(ConfigurationConsts.ConfigurationFullPath);
            File.Delete(ConfigurationConsts.ConfigurationBackupFullPath);
        }

        private static AccountsData.ProfileInfoRow AddProfile()
        {
            // Passwords are set through the Decrypted properties. The row's ID is not set here and
            // is compared after the reload.
            var row = ProfilesInfo.NewProfileRow();
            row.ProfileName = "Office";
            row.User = "101";
            row.IsActive = true;
            row.PBXAddr = "127.0.0.1";
            row.AuthPasswordDecrypted = "s3cret";
            row.TunnelPasswordDecrypted = "tunnel";
            ProfilesInfo.Instance.Accounts.ProfileInfo.AddProfileInfoRow(row);
            return row;
        }

        private void Reload()
        {
            _config.Accounts.Clear();
            // Clearing first stops loaded rows from being merged with rows already in memory.
            _config.InitializeXmlConfiguration();
        }

        [Fact]
        public void SavedConfigurationLoadsBack()
        {
            string id = AddProfile().ID;
            _config.ApplicationGlobalSettingsDataRow.LocalSipPort = 5070;
            _config.ApplicationGlobalSettingsDataRow.ActiveCallsCallerColumnWidth = 123.5;
            _config.SaveConfigurationFile();

            // passwords are written only in their encrypted form
            string text = File.ReadAllText(ConfigurationConsts.ConfigurationFullPath);
            Assert.DoesNotContain("s3cret", text);
            // The search includes the '<' of a closing tag, so the word appearing elsewhere, for
            // example in a name, does not count.
            Assert.DoesNotContain("tunnel<", text);

            Reload();

            var row = Assert.Single(_config.Accounts.ProfileInfo);
            Assert.Equal(id, row.ID);
            Assert.Equal("Office", row.ProfileName);
            Assert.True(row.IsActive);
            Assert.Equal("s3cret", row.AuthPasswordDecrypted);
            Assert.Equal("tunnel", row.TunnelPasswordDecrypted);
            // AddProfile never sets PBXPort, so 5060 is the value the reload gives it.
            Assert.Equal(5060, row.PBXPort);
            Assert.Equal(5070, _config.ApplicationGlobalSettingsDataRow.LocalSipPort);
            Assert.Equal(123.5, _config.ApplicationGlobalSettingsDataRow.ActiveCallsCallerColumnWidth);
            // a loaded profile is not a change that needs registering again
            Assert.False(_config.ProfileShouldBeReregistered(row));
        }

        [Fact]
        public void UnreadableFileFallsBackToBackup()
        {
            AddProfile();
            // The test expects this save to leave a backup copy, which the reload must fall back
            // to once the main file has been overwritten with unclosed XML.
            _config.SaveConfigurationFile();
            File.WriteAllText(ConfigurationConsts.ConfigurationFullPath, "<Accounts><Profiles>");

            Reload();

            Assert.Equal("s3cret", Assert.Single(_config.Accounts.ProfileInfo).AuthPasswordDecrypted);
        }

        [Fact]
        public void NoFileGivesEmptyConfiguration()
        {
            Reload();

            Assert.Empty(_config.Accounts.ProfileInfo);
            // With no file, the reload gives no profiles and the default STUN server.
            Assert.Equal("stun.brivolia.com:3478", _config.ApplicationGlobalSettingsDataRow.StunServer);
        }

        [Fact]
        public void PlainPasswordOfOlderFileIsEncrypted()
        {
            // An older layout: a plain AuthPassword and SipPort under General. After loading, the
            // plain field is empty, the encrypted field is filled, the decrypted value is still
            // "old", and SipPort becomes LocalSipPort.
            File.WriteAllText(ConfigurationConsts.ConfigurationFullPath,
                "<Accounts><Profiles><Profile><ID>" + Guid.NewGuid() + "</ID><AuthPassword>old</AuthPassword></Profile></Profiles>"
                + "<General><SipPort>5080</SipPort></General></Accounts>");

            Reload();

            var row = Assert.Single(_config.Accounts.ProfileInfo);
            Assert.Equal("old", row.AuthPasswordDecrypted);
            Assert.Equal("", row.AuthPassword);
            Assert.NotEqual("", row.AuthPasswordEnc);
            Assert.Equal(5080, _config.ApplicationGlobalSettingsDataRow.LocalSipPort);
        }

        [Fact]
        public void OnlyRegistrationFieldsAskForReregistering()
        {
            AddProfile();
            // AcceptChanges marks the new row unchanged, so only the edits below count as changes.
            _config.Accounts.AcceptChanges();
            var row = _config.Accounts.ProfileInfo[0];

            row.AutoAnswer = true;
            Assert.False(_config.ProfileShouldBeReregistered(row));
            row.PBXPort = 5062;
            Assert.True(_config.ProfileShouldBeReregistered(row));
        }
    }
}
