using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;

namespace _soldeLin.ViewModel.Hotkey
{
    /// <summary>
    /// Registration of the hotkeys with Windows and their presses.
    /// </summary>
    public partial class HotkeyManager
    {
        private const int WM_HOTKEY = 0x0312;
        private const uint MOD_ALT = 1;
        private const uint MOD_CONTROL = 2;
        private const uint MOD_SHIFT = 4;

        private HotkeyWindow _window;
        private readonly List<int> _registered = new List<int>();

        /// <summary>
        /// Raised on the UI thread when a registered hotkey is pressed, in any application.
        /// </summary>
        public event EventHandler<HotkeyEventArgs> HotkeyPressed;

        /// <summary>
        /// Registers the hotkeys of the settings' Hotkeys element, one child per action named after
        /// its HotkeyIdentifier with the keys as text ("Ctrl+Alt+A"), replacing those registered
        /// before. The copy-number hotkey of an older configuration pastes the number unless the
        /// Clipboard action has its own keys.
        /// </summary>
        public void LoadHotkeys()
        {
            UnregisterAll();

            Dictionary<HotkeyIdentifier, Accelerator> accelerators;
            try
            {
                accelerators = ReadAccelerators(ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow.IsHotkeysNull()
                    ? null
                    : ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow.Hotkeys);
            }
            catch (System.Xml.XmlException ex)
            {
                // settings that are not XML register no hotkeys
                Log.Exception(ex);
                accelerators = new Dictionary<HotkeyIdentifier, Accelerator>();
            }
            if (!accelerators.ContainsKey(HotkeyIdentifier.Clipboard) && OldCopyNumberHotkeyAccel != null)
                accelerators[HotkeyIdentifier.Clipboard] = OldCopyNumberHotkeyAccel;
            if (accelerators.Count == 0)
                return;

            if (_window == null)
                _window = new HotkeyWindow(OnHotkey);

            foreach (var pair in accelerators)
            {
                var accel = pair.Value;
                if (accel.Key == Keys.None)
                    continue;
                uint modifiers = (accel.Alt ? MOD_ALT : 0) | (accel.Ctrl ? MOD_CONTROL : 0) | (accel.Shift ? MOD_SHIFT : 0);
                int id = (int)pair.Key;
                if (RegisterHotKey(_window.Handle, id, modifiers, (uint)accel.Key))
                    _registered.Add(id);
                else
                    Log.Error("Hotkey {0} could not be registered", pair.Key);
            }
        }

        /// <summary>
        /// The accelerators of the Hotkeys XML; unknown action names and empty keys are skipped.
        /// </summary>
        internal static Dictionary<HotkeyIdentifier, Accelerator> ReadAccelerators(string hotkeysXml)
        {
            var result = new Dictionary<HotkeyIdentifier, Accelerator>();
            if (string.IsNullOrWhiteSpace(hotkeysXml))
                return result;

            foreach (var element in XElement.Parse(hotkeysXml).Elements())
            {
                HotkeyIdentifier id;
                if (Enum.TryParse(element.Name.LocalName, out id) && !string.IsNullOrWhiteSpace(element.Value))
                    result[id] = ProfilesInfo.StringToAccel(element.Value.Trim());
            }
            return result;
        }

        private void UnregisterAll()
        {
            if (_window == null)
                return;
            foreach (var id in _registered)
                UnregisterHotKey(_window.Handle, id);
            _registered.Clear();
        }

        private void OnHotkey(int id)
        {
            if (!_registered.Contains(id))
                return;
            var pressed = HotkeyPressed;
            if (pressed != null)
                pressed(this, new HotkeyEventArgs((HotkeyIdentifier)id));
        }

        /// <summary>
        /// A message-only window that receives WM_HOTKEY on the thread that created it (the UI
        /// thread).
        /// </summary>
        private class HotkeyWindow : NativeWindow
        {
            private readonly Action<int> _pressed;

            public HotkeyWindow(Action<int> pressed)
            {
                _pressed = pressed;
                CreateHandle(new CreateParams { Parent = new IntPtr(-3) });
            }

            protected override void WndProc(ref Message m)
            {
                if (m.Msg == WM_HOTKEY)
                    _pressed(m.WParam.ToInt32());
                base.WndProc(ref m);
            }
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);
    }
}
