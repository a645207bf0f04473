// Stand-in for the third-party WPF control library that can't be had here: the rows and cells of
// the grid view, and the arguments of its events.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Telerik.Windows.Controls.GridView
{
	/// <summary>A row of the grid view.</summary>
	public class GridViewRowItem : ContentControl
	{
		/// <summary>
		/// Here GridViewRow is the only kind of row. In the library, header, footer, group and
		/// new-item rows also derive from GridViewRowItem, so a row passed to its events need not
		/// be a GridViewRow.
		/// </summary>
		public GridViewRowItem()
		{
			Focusable = false;
		}

		internal RadGridView GridViewDataControl { get; set; }

		/// <summary>The data item the row shows.</summary>
		public object Item { get; internal set; }
	}

	/// <summary>A data row: the cells of its item, and its details while selected.</summary>
	public class GridViewRow : GridViewRowItem
	{
		public static readonly DependencyProperty IsSelectedProperty =
			DependencyProperty.Register("IsSelected", typeof(bool), typeof(GridViewRow),
				new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsSelectedChanged));

		private readonly Border border = new Border();
		private readonly DockPanel panel = new DockPanel { LastChildFill = false };
		private readonly ContentPresenter details = new ContentPresenter { Visibility = Visibility.Collapsed };
		private DataCellsPresenter cells;

		public GridViewRow()
		{
			DockPanel.SetDock(details, Dock.Bottom);
			panel.Children.Add(details);
			border.Child = panel;
			border.BorderBrush = SystemColors.ControlLightBrush;
			border.BorderThickness = new Thickness(0, 0, 0, 1);
			Content = border;
		}

		public bool IsSelected
		{
			get { return (bool)GetValue(IsSelectedProperty); }
			set { SetValue(IsSelectedProperty, value); }
		}

		internal void Build()
		{
			if (cells != null)
				panel.Children.Remove(cells);
			cells = new DataCellsPresenter { Item = Item, ParentRow = this };
			DockPanel.SetDock(cells, Dock.Top);
			panel.Children.Insert(0, cells);
			panel.LastChildFill = false;
			cells.Build(GridViewDataControl);
			details.Content = Item;
			details.ContentTemplate = GridViewDataControl == null ? null : GridViewDataControl.RowDetailsTemplate;
			ShowSelection();
		}

		private void ShowSelection()
		{
			border.Background = IsSelected ? SystemColors.HighlightBrush : null;
			TextElement.SetForeground(border, IsSelected ? SystemColors.HighlightTextBrush : SystemColors.ControlTextBrush);
			details.Visibility = IsSelected && details.ContentTemplate != null ? Visibility.Visible : Visibility.Collapsed;
		}

		private static void OnIsSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var row = (GridViewRow)d;
			row.ShowSelection();
			if (row.GridViewDataControl != null)
				row.GridViewDataControl.OnRowIsSelectedChanged(row, (bool)e.NewValue);
		}
	}

	/// <summary>Lays out the cells of one row in the grid's columns.</summary>
	public class DataCellsPresenter : ContentControl
	{
		public DataCellsPresenter()
		{
			Focusable = false;
		}

		/// <summary>The data item of the row.</summary>
		public object Item { get; internal set; }

		internal GridViewRow ParentRow { get; set; }

		internal void Build(RadGridView grid)
		{
			if (grid == null)
			{
				Content = null;
				return;
			}
			var layout = grid.CreateColumnsGrid();
			int index = 0;
			foreach (var column in grid.ShownColumns)
			{
				var cell = new GridViewCell(column, ParentRow);
				cell.Content = column.CreateCellElement(cell, Item);
				Grid.SetColumn(cell, index++);
				layout.Children.Add(cell);
			}
			Content = layout;
		}
	}

	/// <summary>One cell: the element its column makes for the row's item.</summary>
	public class GridViewCell : ContentControl
	{
		internal GridViewCell(GridViewColumn column, GridViewRow row)
		{
			Column = column;
			ParentRow = row;
			Focusable = false;
			Margin = new Thickness(3, 1, 3, 1);
			VerticalContentAlignment = VerticalAlignment.Center;
		}

		public GridViewColumn Column { get; private set; }

		internal GridViewRow ParentRow { get; private set; }
	}

	public class RowEventArgs : RadRoutedEventArgs
	{
		public RowEventArgs(RoutedEvent routedEvent, object source, GridViewRowItem row)
			: base(routedEvent, source)
		{
			Row = row;
		}

		protected override void InvokeEventHandler(Delegate genericHandler, object genericTarget)
		{
			((EventHandler<RowEventArgs>)genericHandler)(genericTarget, this);
		}

		public GridViewRowItem Row { get; private set; }
	}

	public class RowLoadedEventArgs : EventArgs
	{
		public RowLoadedEventArgs(GridViewRowItem row)
		{
			Row = row;
		}

		public GridViewRowItem Row { get; private set; }
	}

	public class RowUnloadedEventArgs : EventArgs
	{
		public RowUnloadedEventArgs(GridViewRowItem row)
		{
			Row = row;
		}

		public GridViewRowItem Row { get; private set; }
	}

	public class GridViewCellClipboardEventArgs : EventArgs
	{
		public GridViewCellClipboardEventArgs(GridViewCellInfo cell, object value)
		{
			Cell = cell;
			Value = value;
		}

		public GridViewCellInfo Cell { get; private set; }

		/// <summary>What goes on the clipboard for the cell; a handler may replace it.</summary>
		public object Value { get; set; }

		/// <summary>Set to true to leave the cell out.</summary>
		public bool Cancel { get; set; }
	}
}

namespace Telerik.Windows.Controls
{
	/// <summary>A cell named by its item and column, whether or not a cell element shows it.</summary>
	public class GridViewCellInfo : IEquatable<GridViewCellInfo>
	{
		public GridViewCellInfo(object item, GridViewColumn column)
		{
			Item = item;
			Column = column;
		}

		public object Item { get; private set; }

		public GridViewColumn Column { get; private set; }

		public bool Equals(GridViewCellInfo other)
		{
			return !ReferenceEquals(other, null) && Equals(Item, other.Item) && Column == other.Column;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as GridViewCellInfo);
		}

		public override int GetHashCode()
		{
			return (Item == null ? 0 : Item.GetHashCode()) ^ (Column == null ? 0 : Column.GetHashCode());
		}

		public static bool operator ==(GridViewCellInfo a, GridViewCellInfo b)
		{
			return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
		}

		public static bool operator !=(GridViewCellInfo a, GridViewCellInfo b)
		{
			return !(a == b);
		}
	}

	public class GridViewCurrentCellChangedEventArgs : EventArgs
	{
		public GridViewCurrentCellChangedEventArgs(Telerik.Windows.Controls.GridView.GridViewCell oldCell, Telerik.Windows.Controls.GridView.GridViewCell newCell)
		{
			OldCell = oldCell;
			NewCell = newCell;
		}

		public Telerik.Windows.Controls.GridView.GridViewCell OldCell { get; private set; }

		public Telerik.Windows.Controls.GridView.GridViewCell NewCell { get; private set; }
	}

	public class SelectionChangeEventArgs : EventArgs
	{
		public SelectionChangeEventArgs(IList<object> removedItems, IList<object> addedItems)
		{
			RemovedItems = removedItems;
			AddedItems = addedItems;
		}

		public IList<object> AddedItems { get; private set; }

		public IList<object> RemovedItems { get; private set; }
	}
}
