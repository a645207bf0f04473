using System;

namespace _soldeLin.ViewModel.Hotkey
{
    /// <summary>
    /// A global hotkey was pressed: the action it is bound to.
    /// </summary>
    public class HotkeyEventArgs : EventArgs
    {
        public HotkeyEventArgs(HotkeyIdentifier id)
        {
            Id = id;
        }

        public HotkeyIdentifier Id { get; private set; }
    }
}
