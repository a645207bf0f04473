// Stand-in for the third-party WPF control library that can't be had here: controls that behave
// as the WPF control they imitate, under the library's names.
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
	public class RadButton : Button
	{
	}

	public class RadToggleButton : ToggleButton
	{
	}

	public class RadComboBox : ComboBox
	{
		protected override System.Windows.DependencyObject GetContainerForItemOverride()
		{
			return new RadComboBoxItem();
		}

		protected override bool IsItemItsOwnContainerOverride(object item)
		{
			return item is ComboBoxItem;
		}
	}

	public class RadComboBoxItem : ComboBoxItem
	{
	}

	public class RadListBox : ListBox
	{
	}

	public class RadTabControl : TabControl
	{
		protected override System.Windows.DependencyObject GetContainerForItemOverride()
		{
			return new RadTabItem();
		}

		protected override bool IsItemItsOwnContainerOverride(object item)
		{
			return item is TabItem;
		}
	}

	public class RadTabItem : TabItem
	{
	}

	public class Label : System.Windows.Controls.Label
	{
	}

	public class GroupBox : System.Windows.Controls.GroupBox
	{
	}
}

namespace Telerik.Windows.Controls.Primitives
{
	/// <summary>Lets a selector tell whether its items view is the default view of its source.</summary>
	public interface ISelectorInteraction
	{
		bool IsDefaultCollectionView { get; }
	}
}
