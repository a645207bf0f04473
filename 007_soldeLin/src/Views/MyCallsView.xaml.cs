/*
 * Code-behind for a grid of the user's current calls, with a context menu of call actions. Each
 * menu action wraps the grid's selected connection, an action type and a destination in
 * MyCallActionEventArgs and passes it to Biz.Instance.OnMyCallAction. Right-clicking text in a row
 * selects that row first. When the menu opens, its items are enabled from the selected call's
 * capability flags, so the selection decides both which actions are offered and which call they
 * act on.
 */
using MyPhone.Notifications;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using _soldeLin.ViewModel;
using Telerik.Windows.Controls.GridView;
using _soldeLin.Model;
using Telerik.Windows.Controls;
using _soldeLin.Helpers;
using _soldeLin.AppWindows;


namespace _soldeLin.Views
{
	/// <summary>
	/// Interaction logic for MyCallsView.xaml
	/// </summary>
	public partial class MyCallsView : UserControl
	{
		public MyCallsView()
		{
			InitializeComponent();
			BindToViewModel();
		}

		// role: intializes the data source of this view
		void BindToViewModel()
		{
			// The singleton instance is shared, so this view sees the same state as any other view
			// bound to it.
			this.DataContext = ViewModel.DialPadOperationsVM.Instance;
		}

		private void grdMyCals_RowActivated(object sender, RowEventArgs e)
		{
            // Marking activation as handled stops the grid from processing it further, so
            // activating a row has no effect of its own here.
            e.Handled = true;
		}

		private void menuPickUp_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
		{
			// Every action is ignored when no row is selected. Actions that need no target pass an
			// empty destination.
			if (grdMyCals.SelectedItem != null)
				Biz.Instance.OnMyCallAction(new MyCallActionEventArgs((MyPhoneLocalConnection)grdMyCals.SelectedItem, MyCallActionType.PickUp, string.Empty));
		}

		private void menuDivertToVoiceMail_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
		{
			if (grdMyCals.SelectedItem != null)
				Biz.Instance.OnMyCallAction(new MyCallActionEventArgs((MyPhoneLocalConnection)grdMyCals.SelectedItem, MyCallActionType.DivertToVoiceMail, string.Empty));
		}

		private void menuTransfer_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
		{
			if (grdMyCals.SelectedItem != null)
			{
				var connection = (MyPhoneLocalConnection)grdMyCals.SelectedItem;
				InputBoxWindow inputWindow = new InputBoxWindow(Window.GetWindow(this));
				inputWindow.WindowTitle = this.TryFindResource("InputNumber").ToString();
				inputWindow.InputLabel = this.TryFindResource("Destination").ToString();

				// Non-modal: the call selected when the box opened is transferred once the user
				// presses OK; any other close cancels.
				inputWindow.ShowFakeDialog(() =>
					Biz.Instance.OnMyCallAction(new MyCallActionEventArgs(connection, MyCallActionType.Transfer, inputWindow.Destination)));
			}
		}

		private void menuDrop_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
		{
			if (grdMyCals.SelectedItem != null)
				Biz.Instance.OnMyCallAction(new MyCallActionEventArgs((MyPhoneLocalConnection)grdMyCals.SelectedItem, MyCallActionType.Drop, string.Empty));
		}

		private void menuDivert_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
		{
			if (grdMyCals.SelectedItem != null)
			{
				var connection = (MyPhoneLocalConnection)grdMyCals.SelectedItem;
				InputBoxWindow inputWindow = new InputBoxWindow(Window.GetWindow(this));
				inputWindow.WindowTitle = this.TryFindResource("InputNumber").ToString();
				inputWindow.InputLabel = this.TryFindResource("Destination").ToString();

				// Destination is read when the callback runs, after the user has entered it, not
				// when the box is opened.
				inputWindow.ShowFakeDialog(() =>
					Biz.Instance.OnMyCallAction(new MyCallActionEventArgs(connection, MyCallActionType.Divert, inputWindow.Destination)));
			}
		}

		private void myCallsContextMenu_Opening(object sender, Telerik.Windows.RadRoutedEventArgs e)
		{
			// With no selection the menu is closed at once, so its items cannot act on a missing
			// call.
			if (grdMyCals.SelectedItem == null)
			{
				myCallsContextMenu.IsOpen = false;
				return;
			}

			MyPhoneLocalConnection callConnection = (grdMyCals.SelectedItem as MyPhoneLocalConnection);

			if (callConnection != null)
			{
				// Each item is enabled when its capability flag is present. The mask test is true
				// only if every bit of that flag is set in CallCapabilities.
				menuDivertToVoiceMail.IsEnabled = ((callConnection.CallCapabilities & (int)ConnectionCapabilities.CC_Divert) == (int)ConnectionCapabilities.CC_Divert);
				menuTransfer.IsEnabled = ((callConnection.CallCapabilities & (int)ConnectionCapabilities.CC_Transfer) == (int)ConnectionCapabilities.CC_Transfer);
				menuDrop.IsEnabled = ((callConnection.CallCapabilities & (int)ConnectionCapabilities.CC_Drop) == (int)ConnectionCapabilities.CC_Drop);
				// Pick-up also needs Biz.Instance.IsProfilesUsingCTI to be true.
				menuPickUp.IsEnabled = ((callConnection.CallCapabilities & (int)ConnectionCapabilities.CC_Pickup) == (int)ConnectionCapabilities.CC_Pickup) && Biz.Instance.IsProfilesUsingCTI;

				// Divert is enabled by the connection state being Connected, not by a capability
				// flag.
				menuDivert.IsEnabled = callConnection.State == LocalConnectionState.Connected;
			}
		}

		
		private void grdMyCals_MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			FrameworkElement element = e.OriginalSource as FrameworkElement;
			// Only a right-click landing on a TextBlock moves the selection. Other clicks leave it
			// unchanged, so the menu then acts on the previously selected call.
			if (element is TextBlock)
			{
				GridViewRow row = element.ParentOfType<GridViewRow>();
				if (row != null)
				{
					row.IsSelected = true;
				}
			}
		}
	}
}
