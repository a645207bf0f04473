using System.Windows.Forms;

namespace _soldeLin.ViewModel.Hotkey
{
    /// <summary>
    /// A key combination: one key with the Ctrl, Alt and Shift modifiers.
    /// </summary>
    public class Accelerator
    {
        public bool Ctrl { get; set; }

        public bool Alt { get; set; }

        public bool Shift { get; set; }

        public Keys Key { get; set; }
    }
}
