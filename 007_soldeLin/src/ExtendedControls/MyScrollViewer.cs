using System.Windows.Controls;

namespace _soldeLin.ExtendedControls
{
    /// <summary>
    /// Scrolling area of the settings dialogs and detail views; the views scroll it back to the top
    /// when they show a new item.
    /// </summary>
    public class MyScrollViewer : ScrollViewer
    {
    }
}
