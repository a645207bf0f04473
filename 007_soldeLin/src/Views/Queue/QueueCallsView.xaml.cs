/*
 * Shows the queue placeholders of one QueuePlaceholderSet, taken from the DataContext, in a grid,
 * hiding placeholders that have no queue. Drag support is attached to each row's cells presenter
 * when it loads and removed when it unloads. Drop handlers sit on each row and on the grid itself.
 * Dropped queues go through QueueDroppedHandler, which either reorders them inside the set or asks
 * QueueCollectionsVM to move them from another set, while dropped active calls are passed on with
 * the target row's queue number. The row context menu is rebuilt each time it opens and offers
 * moving the queue to a new set or to any existing set.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using _soldeLin.ViewModel;
using _soldeLin.ViewModel.Queue;
using _soldeLin.Model;
using _soldeLin.Model.QueueCalls;
using _soldeLin.Helpers;
using _soldeLin.ExtendedControls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.DragDrop;
using DragEventArgs = Telerik.Windows.DragDrop.DragEventArgs;

namespace _soldeLin.Views.Queue
{
	public partial class QueueCallsView : UserControl
	{
		#region Properties

		/// <summary>
		/// Exposes the inner grid so code outside the view can reach it.
		/// </summary>
		public MyRadGridView QueueGrid
		{
			get { return grdQueueCalls; }
		}

		#endregion

		#region Initialization
		
		public QueueCallsView()
		{
			InitializeComponent();
		}

		#endregion

		#region DragDrop

		/// <summary>
		/// Packs the row's placeholder together with the set it came from, so a later drop can tell
		/// whether the queue stays in the same set; the drag only starts when both are present.
		/// </summary>
		private void RowDragInitialize(object sender, DragInitializeEventArgs args)
		{
			DataCellsPresenter source = sender as DataCellsPresenter;
			if (source != null)
			{
				var data = new QueueDragObject
				{
					Queue = source.Item as QueuePlaceholder,
					QueueCollection = DataContext as QueuePlaceholderSet
				};
				if (data.Queue != null && data.QueueCollection != null)
					DragHelper.OnDragInitialize(data, TryFindResource("QueueTemplate") as DataTemplate, args);
			}
		}

		#endregion

		#region Filter

		/// <summary>
		/// Placeholders without a Queue are not accepted, so rows shown in the grid always have a
		/// non-null Queue, which RowDropHandler relies on.
		/// </summary>
		private void CollectionViewSource_Filter(object sender, FilterEventArgs e)
		{
			var placeholder = e.Item as QueuePlaceholder;
			e.Accepted = placeholder != null && placeholder.Queue != null;
		}

		#endregion

		#region Events

		/// <summary>
		/// Toggles the details of the double-clicked queue; the event is marked handled even when
		/// the row's item is not a placeholder, which stops further routing.
		/// </summary>
		private void grdQueueCalls_Row_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			var row = e.Source as DataCellsPresenter;
			if (row == null) return;
			var queue = row.Item as QueuePlaceholder;
			if (queue != null)
				queue.IsDetailsVisible = !queue.IsDetailsVisible;
			e.Handled = true;
		}

		/// <summary>
		/// Prefers the element the menu was opened on and falls back to a GridViewRow among the
		/// menu's visual ancestors.
		/// </summary>
		private static GridViewRow GetClickedRow(RadContextMenu menu)
		{
			if (menu == null) return null;

			GridViewRow clickedRow = menu.GetClickedElement<GridViewRow>();
			if (clickedRow != null)
				return clickedRow;

			return menu.GetVisualParent<GridViewRow>();
		}

		/// <summary>
		/// Accepts either the menu itself or one of its items; from an item it climbs to the owning
		/// menu first.
		/// </summary>
		private static GridViewRow GetClickedRow(object sender)
		{
			var contextMenu = sender as RadContextMenu;
			if (contextMenu != null)
				return GetClickedRow(contextMenu);
			var menuItem = sender as RadMenuItem;
			if (menuItem != null)
				return GetClickedRow(menuItem.GetVisualParent<RadContextMenu>());
			return null;
		}

		private static QueuePlaceholder GetClickedPlaceholder(object sender)
		{
			GridViewRow clickedRow = GetClickedRow(sender);
			if (clickedRow == null)
				return null;
			return clickedRow.Item as QueuePlaceholder;
		}

		/// <summary>
		/// Pairs with CellsPresenter_Unloaded; the handlers added here must be removed there, or a
		/// presenter that loads again gets them a second time.
		/// </summary>
		private void CellsPresenter_Loaded(object sender, RoutedEventArgs e)
		{
			var presenter = sender as DataCellsPresenter;
			if (presenter != null)
			{
				DragDropManager.SetAllowDrag(presenter, true);
				DragDropManager.AddDragInitializeHandler(presenter, RowDragInitialize);
				DragDropManager.AddGiveFeedbackHandler(presenter, DragHelper.OnGiveFeedback);
			}
		}

		private void CellsPresenter_Unloaded(object sender, RoutedEventArgs e)
		{
			var presenter = sender as DataCellsPresenter;
			if (presenter != null)
			{
				DragDropManager.SetAllowDrag(presenter, false);
				DragDropManager.RemoveDragInitializeHandler(presenter, RowDragInitialize);
				DragDropManager.RemoveGiveFeedbackHandler(presenter, DragHelper.OnGiveFeedback);
			}
		}

		/// <summary>
		/// Rows get a focus hook and a drop handler, both removed again in RowUnloaded.
		/// </summary>
		private void RowLoaded(object sender, RowLoadedEventArgs e)
		{
			if (e.Row is GridViewRow)
			{
				e.Row.IsKeyboardFocusWithinChanged += Row_IsKeyboardFocusWithinChanged;
				DragDropManager.AddDropHandler(e.Row, RowDropHandler);
			}
		}

		private void RowUnloaded(object sender, RowUnloadedEventArgs e)
		{
			if (e.Row is GridViewRow)
			{
				e.Row.IsKeyboardFocusWithinChanged -= Row_IsKeyboardFocusWithinChanged;
				DragDropManager.RemoveDropHandler(e.Row, RowDropHandler);
			}

		}

		/// <summary>
		/// Only gaining focus selects the row; losing focus leaves the selection as it is.
		/// </summary>
		private void Row_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if ((bool) e.NewValue)
				(sender as GridViewRow).IsSelected = true;
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			DragDropManager.AddDropHandler(grdQueueCalls, GridDropHandler);
		}

		private void UserControl_Unloaded(object sender, RoutedEventArgs e)
		{
			DragDropManager.RemoveDropHandler(grdQueueCalls, GridDropHandler);
		}

		/// <summary>
		/// A drop on a row targets that row's placeholder: active calls go to that queue's number,
		/// and dragged queues are inserted at the row's position.
		/// </summary>
		private void RowDropHandler(object sender, DragEventArgs args)
		{
			var row = sender as GridViewRow;
			if (row == null)
				return;
			var placeholder = row.Item as QueuePlaceholder;
			if (placeholder == null) return;
			Object data = DragHelper.GetData(args.Data);

			if (data is ActiveCallInfo)
			{
				DragAndDropActiveCall.OnActiveCallDrop(args, placeholder.Queue.Number);
			}
			else
				if (data is QueueDragObject)
				{
					new QueueDroppedHandler
					{
						View = this,
						DestinationSet = this.DataContext as QueuePlaceholderSet,
						Args = args,
						Destination = placeholder
					}.Run();

				}
		}

		/// <summary>
		/// Runs without a Destination and with AddOnTop off, so the index lookup misses and the
		/// queue goes to the end of the set.
		/// </summary>
		private void GridDropHandler(object sender, DragEventArgs args)
		{
			Object data = DragHelper.GetData(args.Data);

			if (data is QueueDragObject)
			{
				new QueueDroppedHandler
				{
					View = this,
					DestinationSet = this.DataContext as QueuePlaceholderSet,
					Args = args,
					AddOnTop = false
				}.Run();

			}
		}

		/// <summary>
		/// Context menu command; does nothing unless the parameter is a QueueMenuCommandParameter.
		/// </summary>
		private static void MoveToNewSet(object x)
		{
			var parameter = x as QueueMenuCommandParameter;
			if (parameter != null)
				QueueCollectionsVM.Instance.MoveToNewSet(parameter.Placeholder);
		}

		/// <summary>
		/// Passes -1 as the position, unlike the drop path, which passes a computed index.
		/// </summary>
		private static void MoveToSpecificSet(object x)
		{
			var parameter = x as QueueMenuCommandParameter;
			if (parameter != null)
				QueueCollectionsVM.Instance.MoveToSpecificSet(parameter.Placeholder, parameter.Set, -1);
		}

		#endregion

		#region ContextMenu

		/// <summary>
		/// "Move to new folder" is enabled only when the set holds more than one queue, so with a
		/// single queue it is greyed out. The submenu lists every set under the root and disables
		/// the current set and any set whose CanAddItem returns false.
		/// </summary>
		private ObservableCollection<DynamicMenuItem> CreateRowContextMenu(QueuePlaceholder placeholder, QueuePlaceholderSet set)
		{
			var newItems = new ObservableCollection<DynamicMenuItem>();
			newItems.Add(new DynamicMenuItem
			{
				Text = TryFindResource("MoveQueueToNewFolder").ToString(),
				Icon = TryFindResource("imgMoveToNewFolder") as ImageSource,
				Command = new DelegateCommand(MoveToNewSet),
				CommandParameter = new QueueMenuCommandParameter {Placeholder = placeholder, Set = set},
				IsEnabled = set.Items.Count > 1
			});

			var icon = TryFindResource("imgMoveTo") as ImageSource;
			var subMenu = new DynamicMenuItem
				{
					Text = TryFindResource("MoveQueueToSpecificFolder").ToString(),
					Icon = icon
				};
			
			foreach (var qset in QueueCollectionsVM.Instance.Root.Items)
				subMenu.SubItems.Add(new DynamicMenuItem
				{
					Text = qset.ToString(),
					Icon = icon,
					Command = new DelegateCommand(MoveToSpecificSet),
					CommandParameter = new QueueMenuCommandParameter {Placeholder = placeholder, Set = qset},
					IsEnabled = set != qset && qset.CanAddItem()
				});

			newItems.Add(subMenu);

			return newItems;
		}

		/// <summary>
		/// If the row, the set or the menu can't be resolved, the opening is marked handled and no
		/// items are set. Otherwise the clicked row becomes selected, so the menu and the selection
		/// agree.
		/// </summary>
		private void RadContextMenu_Opened(object sender, RoutedEventArgs e)
		{
			var set = DataContext as QueuePlaceholderSet;
			var placeholder = GetClickedPlaceholder(sender);
			var menu = sender as RadContextMenu;
			if (placeholder == null || set == null || menu == null)
			{
				e.Handled = true;
				return;
			}
			
			grdQueueCalls.SelectedItem = placeholder;
			menu.ItemsSource = CreateRowContextMenu(placeholder, set);
		}

		#endregion

		#region Drag and Drop

		/// <summary>
		/// Carries the inputs for one drop; AddOnTop defaults to true and decides where the queue
		/// goes when Destination is not found in the set.
		/// </summary>
		public class QueueDroppedHandler
		{
			public QueueCallsView View { get; set; }
			public QueuePlaceholderSet DestinationSet { get; set; }
			public DragEventArgs Args { get; set; }
			public QueuePlaceholder Destination { get; set; }
			public bool AddOnTop { get; set; }

			public QueueDroppedHandler()
			{
				AddOnTop = true;
			}

			public void Run()
			{
				if (Args == null)
					return;

				var d = DragHelper.GetData(Args.Data) as QueueDragObject;

				if (d != null && DestinationSet != null)
				{
					// IndexOf yields -1 when Destination is null or not in the set. For example, a
					// grid drop into a set of 4 gives position 4 (the end), which the same-set
					// branch clamps to 3.
					int settingPosition = DestinationSet.Items.IndexOf(Destination);
					if (settingPosition == -1)
						settingPosition = AddOnTop ? 0 : DestinationSet.Items.Count;

					if (DestinationSet == d.QueueCollection)
					{
						//inside the same collection
						int fromPosition = DestinationSet.Items.IndexOf(d.Queue);
						// An empty-area drop (position Items.Count) moves the queue to the last
						// place; dropping on itself is skipped since the indices match.
						if (settingPosition >= DestinationSet.Items.Count)
							settingPosition = DestinationSet.Items.Count - 1;
						if (fromPosition != settingPosition)
							DestinationSet.Items.Move(fromPosition, settingPosition);
					}
					else
					{
						//outside the collection - check for the validity
						if (!QueueCollectionsVM.Instance.MoveToSpecificSet(d.Queue, DestinationSet, settingPosition))
						{
							// A cross-set move that was refused still marks the drop handled, but
							// it returns before changing the selection.
							Args.Handled = true;
							return;
						}
					}

					// Selects the moved queue in the view that received the drop.
					if (View != null)
						View.grdQueueCalls.SelectedItem = d.Queue;
					Args.Handled = true;
				}
			}
		}

		#endregion
	}
}
