/*
 * Checks that plugin strings are looked up first in the file for the current culture
 * (Strings.it.txt for it-IT) and then in the neutral Strings.txt. Keys in both files carry the
 * owner's class name as a prefix.
 */
using System;
using System.IO;
using Xunit;

namespace CRMPluginUtils.Tests
{
    public class ResourceTests
    {
        /// <summary>
        /// Only its type matters: the file keys are written as SettingsPanel.Title and
        /// SettingsPanel.Hint, while lookups pass just Title or Hint.
        /// </summary>
        class SettingsPanel
        {
        }

        [Fact]
        public void PluginStrings_ComeFromTheCultureFile_ThenFromTheNeutralOne()
        {
            string folder = Path.Combine(Path.GetTempPath(), "crm-res-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllLines(Path.Combine(folder, "Strings.txt"), new[] { "# neutral", "SettingsPanel.Title = Settings", "SettingsPanel.Hint=One\\ntwo" });
                File.WriteAllLines(Path.Combine(folder, "Strings.it.txt"), new[] { "SettingsPanel.Title=Impostazioni" });
                // Both members are set on the type, so the folder and culture apply to every later
                // lookup in the process.
                LocalizedResourceManager.StartupPath = folder;
                LocalizedResourceManager.ChangeLanguage("it-IT");

                PluginLocalizedResourceManager strings = new PluginLocalizedResourceManager("Strings", new SettingsPanel());
                // The key is trimmed before lookup, and the Italian entry wins over the neutral
                // one.
                Assert.Equal("Impostazioni", strings.GetString(" Title "));
                // Hint exists only in the neutral file, and its escaped \n comes back as a real
                // newline.
                Assert.Equal("One\ntwo", strings.GetString("Hint"));
                // A key found in neither file throws instead of returning a default.
                Assert.Throws<ApplicationException>(() => strings.GetString("Missing"));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
