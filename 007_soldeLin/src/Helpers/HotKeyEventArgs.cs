/*
 * Describes a hotkey as a key plus modifier flags, with display text for the key. It can be built
 * directly, unpacked from a single pointer-sized value, or parsed from text such as
 * "Ctrl+Shift+K".
 */
using System;
using System.Windows.Forms;
using System.Windows.Input;
namespace _soldeLin.Helpers
{
  public class HotKeyEventArgs : EventArgs
  {
    public Keys Key { get; private set; }

    public ModifierKeys Modifiers { get; private set; }

    public string StringKey { get; set; }

    public HotKeyEventArgs(Keys key, ModifierKeys modifiers)
    {
      this.Key = key;
      this.Modifiers = modifiers;
      this.StringKey = new KeysConverter().ConvertToString(this.Key);
    }

    public HotKeyEventArgs(IntPtr hotKeyParam)
    {
      // The high 16 bits hold the key code and the low 4 bits the modifier flags, so 0x00410003
      // gives key 0x41 and modifiers 3.
      uint num = (uint) hotKeyParam.ToInt64();
      this.Key = (Keys) (int) ((num & 4294901760U) >> 16);
      this.Modifiers = (ModifierKeys) (int) (num & 15U);
      this.StringKey = new KeysConverter().ConvertToString(this.Key);
    }

    /// <summary>
    /// A hotkey counts as assigned when either the key or the modifiers are non-empty.
    /// </summary>
    public bool IsAssigned()
    {
      if (this.Key == Keys.None)
        return this.Modifiers != ModifierKeys.None;
      return true;
    }

    public static HotKeyEventArgs Parse(string value)
    {
      HotKeyEventArgs hotKeyEventArgs = new HotKeyEventArgs(Keys.None, ModifierKeys.None);
      // Null or empty text yields an unassigned hotkey.
      if (string.IsNullOrEmpty(value))
        return hotKeyEventArgs;
      foreach (string str in value.Split('+'))
      {
        switch (str.ToUpper())
        {
          case "CTRL":
            hotKeyEventArgs.Modifiers |= ModifierKeys.Control;
            continue;
          case "ALT":
            hotKeyEventArgs.Modifiers |= ModifierKeys.Alt;
            continue;
          case "SHIFT":
            hotKeyEventArgs.Modifiers |= ModifierKeys.Shift;
            continue;
          // Any other token is taken as the key, and a later one overrides an earlier one.
          // StringKey is set before conversion, so a token that fails to convert keeps its text
          // while Key stays unchanged.
          default:
            try
            {
              hotKeyEventArgs.StringKey = str;
              KeysConverter keysConverter = new KeysConverter();
              hotKeyEventArgs.Key = (Keys) keysConverter.ConvertFromString(str);
            }
            catch
            {
            }
            break;
        }
      }
      return hotKeyEventArgs;
    }
  }
}
