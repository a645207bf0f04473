/*
 * Code-behind for the meeting documents grid, bound to the shared web meeting; it rebuilds the
 * grid's context menu each time the menu opens.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


using Telerik.Windows.Controls;
using _soldeLin.ExtendedControls;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;
using _soldeLin.ViewModel.WebMeeting;

namespace _soldeLin.Views.WebMeeting
{
	public partial class ConferenceWebDocuments : UserControl
	{
		public ConferenceWebDocuments()
		{
			InitializeComponent();
			LayoutRoot.DataContext = CurrentWebMeeting.Instance;
		}

		private void documentMenu_Opening(object sender, Telerik.Windows.RadRoutedEventArgs e)
		{
			var selectedItems = grdDocuments.SelectedItems;
			// With nothing selected, the opening event is marked handled and no items are added.
			if (selectedItems.Count == 0)
			{
				e.Handled = true;
				return;
			}
			ObservableCollection<DynamicMenuItem> lstDynamicMenuItems = ContextMenuHelper.CreateEmptyContextMenu();
			// The single remove item passes the whole current selection as its command parameter,
			// so the command receives every selected document.
			lstDynamicMenuItems.Add(new DynamicMenuItem
			{
				Text = (Application.Current.TryFindResource("WebMeeting_Remove_Document")).ToString(),
				Icon = Application.Current.TryFindResource("imgGarbage") as ImageSource,
				Command = Commands.RemoveDocument,
				CommandParameter = selectedItems
			});

			(sender as RadContextMenu).ItemsSource = lstDynamicMenuItems;
		}
	}
}
