/*
 * Subclasses the Telerik list box and explicitly implements ISelectorInteraction so that
 * IsDefaultCollectionView always returns true.
 */
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Primitives;

namespace _soldeLin.Views.Switchboard
{
    public class MyRadListBox : RadListBox, ISelectorInteraction
    {
        bool ISelectorInteraction.IsDefaultCollectionView
        {
            get
            {
                return true;
            }
        }
    }
}
