using Telerik.Windows.Controls;

namespace _soldeLin.ExtendedControls
{
    /// <summary>
    /// The grid the program's views and windows place: the third-party grid view as they use it.
    /// </summary>
    public class MyRadGridView : RadGridView
    {
    }
}
