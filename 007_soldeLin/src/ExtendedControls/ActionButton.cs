using System.Windows.Controls;

namespace _soldeLin.ExtendedControls
{
    /// <summary>
    /// One action of the contact and voicemail detail views (call, chat, download, ...); the views
    /// show, hide and enable each button from their code-behind.
    /// </summary>
    public class ActionButton : Button
    {
    }
}
