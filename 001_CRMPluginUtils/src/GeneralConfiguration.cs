using System;

namespace CRMPluginUtils
{
	/// <summary>
	/// Summary description for GeneralConfiguration.
	/// </summary>
	public class GeneralConfiguration
	{
        /// <summary>
        /// Shared by all settings below. Each getter rereads the file, so edits take effect without
        /// a restart.
        /// </summary>
        private static ConfigurationManager configurationManager = new ConfigurationManager("3CXCRMUser.ini");
        private const int DefaultMaxCompareLength = 7;
        private const int DefaultMinCallerIdLengthForContactDetails = 3;
        private const int DefaultOutboundCallFailureMillisecondsTimeout = 30 * 1000; // 30 seconds

        private static int getIntegerConfigurationValue(string name, int defaultValue)
        {
            string value = configurationManager.GetValue("General", name, defaultValue.ToString());
            // An empty, non-numeric or out-of-range value falls back to the default instead of
            // throwing.
            try { return string.IsNullOrEmpty(value) ? defaultValue : Convert.ToInt32(value); }
            catch (Exception) { return defaultValue; }
        }
        private GeneralConfiguration()
        {
        }
        
        /// <summary>
        /// Max Compare Length
        /// </summary>
        public static int MaxCompareLength
        {
            get { return getIntegerConfigurationValue("MaxCompareLength", DefaultMaxCompareLength); }
            set	{ configurationManager.SetValue("General", "MaxCompareLength", Convert.ToString(value)); }
        }

        /// <summary>
        /// Determina il modo con cui viene aperta la finestra Contact Details
        /// </summary>
        public static ContactDetailsOpenModes ContactDetailsOpenMode
        {
            get
            {
                string value = configurationManager.GetValue("General", "ContactDetailsOpenMode", "OnRing");
                // Any unknown text, including different casing, reads as OnRing.
                switch (value)
                {
                    case "DontShow": return ContactDetailsOpenModes.DontShow;
                    case "OnAnswer": return ContactDetailsOpenModes.OnAnswer;
                    default: return ContactDetailsOpenModes.OnRing;
                }
            }
            set
            {
                // A value outside the three known modes writes nothing.
                switch (value)
                {
                    case ContactDetailsOpenModes.DontShow: configurationManager.SetValue("General", "ContactDetailsOpenMode", "DontShow"); break;
                    case ContactDetailsOpenModes.OnRing: configurationManager.SetValue("General", "ContactDetailsOpenMode", "OnRing"); break;
                    case ContactDetailsOpenModes.OnAnswer: configurationManager.SetValue("General", "ContactDetailsOpenMode", "OnAnswer"); break;
                }
            }
        }

        /// <summary>
        /// Determina se la finestra Contact Details deve essere visualizzata per le chiamate in Entrata
        /// </summary>
        public static bool OnlyShowContactDetailsForLargeNumbers
        {
            // Only the exact text "True" counts as true; "true" or "1" read as false.
            get { return configurationManager.GetValue("General", "OnlyShowContactDetailsForLargeNumbers", "False") == "True"; }
            set { configurationManager.SetValue("General", "OnlyShowContactDetailsForLargeNumbers", value ? "True" : "False"); }
        }

        /// <summary>
        /// Determina se la finestra Contact Details deve essere visualizzata per chiamate entranti con Caller-Id PiÃ¹ lungo di...
        /// </summary>
        public static int MinCallerIdLengthForContactDetails
        {
            get { return getIntegerConfigurationValue("MinCallerIdLengthForContactDetails", DefaultMinCallerIdLengthForContactDetails); }
            set { configurationManager.SetValue("General", "MinCallerIdLengthForContactDetails", value.ToString()); }
        }

        /// <summary>
        /// Determina se la comunicazione deve essere salvata tra i parametri dell'utente
        /// </summary>
        public static bool StoreCallInformation
        {
            // Note the default here is "True", so a missing key means calls are stored.
            get { return configurationManager.GetValue("General", "StoreCallInformation", "True") == "True"; }
            set { configurationManager.SetValue("General", "StoreCallInformation", value ? "True" : "False"); }
        }
        /// <summary>
        /// Se true crea un nuovo Lead / Contact quando il numero di telefono non Ã¨ identificabile in nessun contatto salvato nel sistema
        /// </summary>
        public static bool CreateContactIfNotFound
        {
            get { return configurationManager.GetValue("General", "CreateContactIfNotFound", "True") == "True"; }
            set { configurationManager.SetValue("General", "CreateContactIfNotFound", value ? "True" : "False"); }
        }
        public static int OutboundCallFailureMillisecondsTimeout
        {
            // Used as the due time of the outbound failure timer; 30000 means a pending outbound
            // call is dropped after 30 s.
            get { return getIntegerConfigurationValue("OutboundCallFailureMillisecondsTimeout", DefaultOutboundCallFailureMillisecondsTimeout); }
        }
        /// <summary>
        /// Traccia attivitÃ  per risoluzione problemi
        /// </summary>
        public static bool IsDebugEnabled
        {
            get { return configurationManager.GetValue("General", "IsDebugEnabled", "False") == "True"; }
        }
    }
}
