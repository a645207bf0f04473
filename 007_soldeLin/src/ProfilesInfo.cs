/*
 * Keeps the application's global settings and its list of phone account profiles in typed
 * DataTables, and reads and writes them as one XML configuration file with a backup copy.
 * InitializeXmlConfiguration loads the main file, or the backup, or an XML image of the current
 * tables, and fills the single global-settings row and the profile rows from it.
 * SaveConfigurationFile turns the tables back into the same XML shape and then copies the result
 * to the backup path. Both paths lock the shared instance, so a load and a save never run at the
 * same time. ProfileShouldBeReregistered compares a profile row's current and original values to
 * decide whether a change affects registration.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using _soldeLin.ViewModel;
using _soldeLin.ViewModel.Hotkey;

namespace _soldeLin
{
    public class ProfilesInfo
    {
        /// <summary>
        /// Profile columns whose edits are ignored when ProfileShouldBeReregistered checks a
        /// modified row, so changing only these never forces a re-registration.
        /// </summary>
        private static readonly HashSet<string> _fieldsNotCausingReregister = new HashSet<string>
            {
                "UseIdleStatus",
                "IdleStatusTime",
                "IdleStatus",
                "StartUpScreen",
                "ChatSoundFile",
                "ChatBlockedExtensions",
                "UseChatStatusFromProfile",
                "PresenceColumnOrder",
                "PresenceLayout",
                "QueueLayout",
                "AutoAnswer",
                "UseInternationalDialingCode",
                "InternationalDialingCode",
                "SwitchboardMode",
                "ShowUnregisteredExtensions",
                "PresenceViewMode"
            };

        /// <summary>
        /// Profile columns that SaveProfiles leaves out of the written XML.
        /// </summary>
        private static readonly HashSet<string> _hiddenProfileFields = new HashSet<string>
            {
                "MyPhonePort"
            };

        private readonly AccountsData _accounts = new AccountsData();

        /// <summary>
        /// Shared instance used by the static helpers and by SaveProfiles and LoadProfiles, which
        /// read Instance.Accounts rather than this object's own tables.
        /// </summary>
        private static readonly ProfilesInfo _instance = new ProfilesInfo();

        public static ProfilesInfo Instance
        {
            get { return _instance; }
        }

        public AccountsData Accounts
        {
            get { return _accounts; }
        }

        public ProfilesInfo()
        {
        }

        /// <summary>
        /// Returns the first row of the global-settings table, creating it on first use. The new
        /// row is accepted at once so that it counts as unchanged rather than added.
        /// </summary>
        public AccountsData.ApplicationGlobalSettingsRow ApplicationGlobalSettingsDataRow
        {
            get
            {
                if (Accounts.ApplicationGlobalSettings.Rows.Count > 0)
                {
                    return (AccountsData.ApplicationGlobalSettingsRow) Accounts.ApplicationGlobalSettings.Rows[0];
                }

                AccountsData.ApplicationGlobalSettingsRow row = Accounts.ApplicationGlobalSettings.NewApplicationGlobalSettingsRow();
                
                Accounts.ApplicationGlobalSettings.AddApplicationGlobalSettingsRow(row);
                Accounts.ApplicationGlobalSettings.AcceptChanges();

                return row;
            }
        }

        /// <summary>
        /// Returns 0 when the text cannot be parsed as an integer.
        /// </summary>
        private int GetInt(string p)
        {
            int i;

            int.TryParse(p, out i);

            return i;
        }

        /// <summary>
        /// Writes one child element per global-settings column. The Hotkeys column holds an XML
        /// fragment as a string, so it is parsed and nested as real XML instead of escaped text.
        /// </summary>
        private XElement SaveGeneralSettings()
        {
            XElement general = new XElement("General");

            foreach (DataColumn column in Accounts.ApplicationGlobalSettings.Columns)
            {
                string value;
                // Doubles are formatted with the invariant culture so a file written under one
                // locale can be read back under another.
                if (ApplicationGlobalSettingsDataRow[column] is double)
                {
                    value = ((double)(ApplicationGlobalSettingsDataRow[column])).ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    value = ApplicationGlobalSettingsDataRow[column].ToString();
                }

                if (column.ColumnName == "Hotkeys")
                {
                    general.Add(!string.IsNullOrEmpty(value) ? new XElement("Hotkeys", XElement.Parse(value)) : new XElement("Hotkeys"));
                }
                else
                {
                    general.Add(new XElement(column.ColumnName, value));
                }
            }

            return general;
        }

        /// <summary>
        /// Parses text such as "Ctrl+Shift+F5" into an accelerator: the modifier names match in any
        /// letter case and set their flags, and F5 becomes the key. A token that KeysConverter
        /// cannot convert is skipped, and if several tokens convert, the last one is kept as the
        /// key.
        /// </summary>
        public static Accelerator StringToAccel(string value)
        {
            Accelerator accel = new Accelerator();
            foreach (string key in value.Split('+'))
            {
                string uppercaseKey = key.ToUpper();
                if (uppercaseKey != null)
                {
                    switch (uppercaseKey)
                    {
                        case "CTRL":
                            accel.Ctrl = true;
                            continue;
                        case "ALT":
                            accel.Alt = true;
                            continue;
                        case "SHIFT":
                            accel.Shift = true;
                            continue;
                    }
                }
                try
                {
                    KeysConverter converter = new KeysConverter();
                    accel.Key = (Keys)converter.ConvertFromString(key);
                }
                catch
                {
                }
            }
            return accel;
        }

        /// <summary>
        /// Copies each child of the General element into the global-settings row. SipPort goes to
        /// LocalSipPort, and CopyNumberHotKey goes to the hotkey manager instead of the table.
        /// Unknown element names and empty values are ignored.
        /// </summary>
        private void LoadGeneralSettings(XElement general)
        {
            foreach (XElement xe in general.Elements())
            {
                if (xe.Name == "SipPort")
                {
                    if (!string.IsNullOrEmpty(xe.Value))
                    {
                        ApplicationGlobalSettingsDataRow.LocalSipPort = GetInt(xe.Value);
                    }
                }
                else if ( xe.Name == "CopyNumberHotKey" )
                {
                    if (!string.IsNullOrEmpty(xe.Value))
                    {
                        HotkeyManager.Instance.OldCopyNumberHotkeyAccel = StringToAccel(xe.Value);
                    }
                }
                else
                {
                    DataColumn column = Accounts.ApplicationGlobalSettings.Columns[xe.Name.ToString()];
                    if (column != null)
                    {
                        // Each child of Hotkeys is written to the same column in turn, so the XML
                        // of the last child is what the column keeps.
                        if (xe.Name == "Hotkeys")
                        {
                            foreach (XElement hotkey in xe.Elements())
                            {
                                ApplicationGlobalSettingsDataRow[column] = hotkey.ToString();
                            }
                            continue;
                        }

                        if (!string.IsNullOrEmpty(xe.Value))
                        {
                            try
                            {
                                // The value already in the row decides whether the text is parsed
                                // as a double, so a double column keeps its type. If parsing
                                // fails, the column falls back to its default value.
                                if (ApplicationGlobalSettingsDataRow[column] is double)
                                {
                                    ApplicationGlobalSettingsDataRow[column] = double.Parse(xe.Value, CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    ApplicationGlobalSettingsDataRow[column] = xe.Value;
                                }
                            }
                            catch (Exception)
                            {
                                ApplicationGlobalSettingsDataRow[column] = column.DefaultValue;
                            }
                        }                        
                    }
                }
            }

            // Accepting the loaded values makes them the row's original state, so later edits can
            // be told apart from what was read.
            ApplicationGlobalSettingsDataRow.AcceptChanges();
        }

        /// <summary>
        /// Layout columns are not written as profile fields, although LoadProfiles still reads them
        /// if a file contains them.
        /// </summary>
        private static bool IsAllowedColumnName(string name)
        {
            return name != "PresenceLayout" && name != "QueueLayout";
        }

        /// <summary>
        /// Builds the Profiles element with one Profile child per row, skipping deleted rows,
        /// because a deleted row's values cannot be read.
        /// </summary>
        private XElement SaveProfiles()
        {
            XElement profiles = new XElement("Profiles");

            for (int i = 0; i < Instance.Accounts.ProfileInfo.Rows.Count; i++)
            {
                AccountsData.ProfileInfoRow profileRow = Instance.Accounts.ProfileInfo[i];
                if (profileRow.RowState == DataRowState.Deleted)
                {
                    continue;
                }

                XElement profile = new XElement("Profile");

                foreach (DataColumn column in Accounts.ProfileInfo.Columns)
                {
                    // Skips the layout columns and the hidden fields; every other column is
                    // written, with doubles in invariant format.
                    if (!IsAllowedColumnName(column.ColumnName) || _hiddenProfileFields.Contains(column.ColumnName))
                    {
                        continue;
                    }

                    if (profileRow[column] is double)
                    {
                        string value = ((double)(profileRow[column])).ToString(CultureInfo.InvariantCulture);
                        profile.Add(new XElement(column.ColumnName, value));
                    }
                    else
                    {
                        profile.Add(new XElement(column.ColumnName, profileRow[column].ToString()));
                    }
                }

                profiles.Add(profile);
            }

            return profiles;
        }

        /// <summary>
        /// Creates a detached profile row with a new GUID as its ID. When a loaded profile has its
        /// own ID element, that value replaces the GUID.
        /// </summary>
        public static AccountsData.ProfileInfoRow NewProfileRow()
        {
            var row = Instance.Accounts.ProfileInfo.NewProfileInfoRow();
            row.ID = Guid.NewGuid().ToString();
            return row;
        }

        /// <summary>
        /// Adds one row per Profile element, filling only columns whose names match an element with
        /// a non-empty value. A value that fails to parse leaves the column at its default without
        /// stopping the load.
        /// </summary>
        private void LoadProfiles(XElement profiles)
        {
            foreach (XElement profile in profiles.Elements("Profile"))
            {
                AccountsData.ProfileInfoRow profileRow = NewProfileRow();
                foreach (XElement xe in profile.Elements())
                {
                    if (string.IsNullOrEmpty(xe.Value))
                    {
                        continue;
                    }

                    DataColumn column = Accounts.ProfileInfo.Columns[xe.Name.ToString()];
                    if (column == null)
                    {
                        continue;
                    }

                    try
                    {
                        if (profileRow[column] is double)
                        {
                            double val = double.Parse(xe.Value, CultureInfo.InvariantCulture);
                            profileRow[column] = val;
                        }
                        else
                        {
                            profileRow[column] = xe.Value;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                // When no encrypted password was stored, the plain AuthPassword value moves into
                // the decrypted field and the plain field is cleared. The tunnel password below
                // follows the same rule.
                if (string.IsNullOrEmpty(profileRow.AuthPasswordEnc))
                {
                    profileRow.AuthPasswordDecrypted = profileRow.AuthPassword;
                    profileRow.AuthPassword = "";
                }

                if (string.IsNullOrEmpty(profileRow.TunnelPasswordEnc))
                {
                    profileRow.TunnelPasswordDecrypted = profileRow.TunnelPassword;
                    profileRow.TunnelPassword = "";
                }

                Instance.Accounts.ProfileInfo.AddProfileInfoRow(profileRow);
            }

            // Marks all loaded rows as unchanged, so ProfileShouldBeReregistered does not treat
            // them as newly added.
            Instance.Accounts.ProfileInfo.AcceptChanges();
        }

        /// <summary>
        /// Creates the settings folder under the roaming application-data directory, then loads the
        /// global settings and the profiles. Any failure is logged and leaves the tables as far as
        /// they were filled.
        /// </summary>
        public void InitializeXmlConfiguration()
        {
            try
            {
                string profileDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                if (!Directory.Exists(profileDirectory + "\\BRIVOLIAPhone for Windows"))
                {
                    Directory.CreateDirectory(profileDirectory + "\\BRIVOLIAPhone for Windows");
                }

                XDocument configXml = LoadConfigurationFile();
                Log.Info("Initializing configuration with existing xml configuration");
                // The three elements exist here, because the file loader rejects files that lack
                // them and the generated fallback always contains them.
                LoadGeneralSettings(configXml.Element("Accounts").Element("General"));
                LoadProfiles(configXml.Element("Accounts").Element("Profiles"));
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when initializing configuration");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Added and deleted rows always need re-registration. A modified row needs it when any
        /// column outside the ignore list differs from its original version; unchanged and detached
        /// rows return false.
        /// </summary>
        public bool ProfileShouldBeReregistered(AccountsData.ProfileInfoRow row)
        {
            switch (row.RowState)
            {
                case DataRowState.Added:
                case DataRowState.Deleted:
                    {
                        return true;
                    }
                case DataRowState.Modified:
                    {
                        foreach (DataColumn column in Accounts.ProfileInfo.Columns)
                        {
                            if (!_fieldsNotCausingReregister.Contains(column.ColumnName) &&
                                !object.Equals(row[column], row[column, DataRowVersion.Original]))
                            {
                                Log.Info("Profile {0} should be re-registered due to changed field: {1}", row.ID, column.ColumnName);
                                return true;
                            }
                        }

                        break;
                    }
            }
            return false;
        }

        /// <summary>
        /// Tries the main file first, then the backup, and finally builds a document from the
        /// current in-memory tables. On a first start with empty tables, that yields empty Profiles
        /// and General elements.
        /// </summary>
        private XDocument LoadConfigurationFile()
        {
            lock (this)
            {
                XDocument configXml = LoadConfigurationFile(ConfigurationConsts.ConfigurationFullPath);
                if (configXml == null)
                {
                    Log.Info("Trying to load backup configuration");
                    configXml = LoadConfigurationFile(ConfigurationConsts.ConfigurationBackupFullPath);
                }

                if (configXml == null)
                {
                    Log.Info("Using empty configuration");
                    configXml = MakeConfigurationFile();
                }

                return configXml;
            }
        }

        /// <summary>
        /// Returns null for a missing file, unreadable XML, or a document lacking Accounts,
        /// Profiles or General, so the caller can fall back to the next source.
        /// </summary>
        private static XDocument LoadConfigurationFile(string filename)
        {
            try
            {
                Log.Info(string.Format("Loading configuration file {0}", filename));
                if (!File.Exists(filename))
                {
                    Log.Info("Configuration file {0} does'not exist", filename);
                    return null;
                }
                XDocument configXml;
                // The reader refuses DTDs and resolves no external resources.
                XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (XmlReader reader = XmlReader.Create(filename, readerSettings))
                {
                    configXml = XDocument.Load(reader);
                }
                if (configXml.Element("Accounts") == null)
                {
                    throw new Exception(string.Format("Accounts element not found in configuration file {0}", filename));
                }

                if (configXml.Element("Accounts").Element("Profiles") == null)
                {
                    throw new Exception(string.Format("Profiles element not found in configuration file {0}", filename));
                }

                if (configXml.Element("Accounts").Element("General") == null)
                {
                    throw new Exception(string.Format("General element not found in configuration file {0}", filename));
                }

                return configXml;
            }
            catch (Exception ex)
            {
                Log.Error("Error loading configuration file {0}", filename);
                Log.Exception(ex);
                return null;
            }
        }

        /// <summary>
        /// FileMode.Create truncates the main file before it is written, and the write goes through
        /// to disk. Errors are logged and are not rethrown.
        /// </summary>
        public void SaveConfigurationFile()
        {
            lock (this)
            {
                try
                {
                    Log.Info(string.Format("Saving configuration file {0}", ConfigurationConsts.ConfigurationFullPath));
                    using (Stream fs = new FileStream(ConfigurationConsts.ConfigurationFullPath, FileMode.Create, FileAccess.Write, FileShare.None, 4096, FileOptions.WriteThrough))
                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        XDocument configXml = MakeConfigurationFile();
                        configXml.Save(sw);
                    }

                    // The backup is refreshed only after the main file was written without an
                    // exception; if the write fails, the previous backup is left in place.
                    Log.Info(string.Format("Creating backup file {0}", ConfigurationConsts.ConfigurationBackupFullPath));
                    if (File.Exists(ConfigurationConsts.ConfigurationFullPath))
                    {
                        File.Copy(ConfigurationConsts.ConfigurationFullPath, ConfigurationConsts.ConfigurationBackupFullPath, true);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Error saving configuration file {0}", ConfigurationConsts.ConfigurationFullPath);
                    Log.Exception(ex);
                }
            }
        }

        /// <summary>
        /// Serializes the current tables into the same shape the loader checks for: an Accounts
        /// root holding Profiles and General.
        /// </summary>
        private XDocument MakeConfigurationFile()
        {
            XDocument configXml = new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                new XComment("BRIVOLIA Phone Account Settings"),
                new XElement("Accounts",
                    SaveProfiles(),
                    SaveGeneralSettings()
                    )
                );
            return configXml;
        }
    }
}
