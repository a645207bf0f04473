namespace _soldeLin.ViewModel.Hotkey
{
    /// <summary>
    /// The program's global hotkeys.
    /// </summary>
    public partial class HotkeyManager
    {
        private static readonly HotkeyManager _instance = new HotkeyManager();

        public static HotkeyManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The copy-number hotkey of an older configuration file (its General/CopyNumberHotKey
        /// element).
        /// </summary>
        public Accelerator OldCopyNumberHotkeyAccel { get; set; }
    }
}
