// Stand-in for the third-party WPF control library that can't be had here: the grid view. It shows
// one row per item in its columns under a header row, selects rows by click (Single, Multiple or
// Extended), tracks the current cell, raises row and selection events, sorts by its sort
// descriptors, and copies the selected rows to the clipboard on Ctrl+C.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
	[TemplatePart(Name = "PART_HeaderRow", Type = typeof(Decorator))]
	public class RadGridView : ItemsControl
	{
		public static readonly DependencyProperty AutoGenerateColumnsProperty =
			DependencyProperty.Register("AutoGenerateColumns", typeof(bool), typeof(RadGridView), new PropertyMetadata(true, OnAutoGenerateColumnsChanged));

		public static readonly DependencyProperty IsReadOnlyProperty =
			DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(RadGridView), new PropertyMetadata(false, OnRowsLayoutChanged));

		/// <summary>Whether the panel for grouping by dragged column headers shows; the stand-in has no grouping.</summary>
		public static readonly DependencyProperty ShowGroupPanelProperty =
			DependencyProperty.Register("ShowGroupPanel", typeof(bool), typeof(RadGridView), new PropertyMetadata(true));

		public static readonly DependencyProperty SelectionModeProperty =
			DependencyProperty.Register("SelectionMode", typeof(SelectionMode), typeof(RadGridView), new PropertyMetadata(SelectionMode.Single));

		public static readonly DependencyProperty SelectedItemProperty =
			DependencyProperty.Register("SelectedItem", typeof(object), typeof(RadGridView),
				new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemChanged));

		public static readonly DependencyProperty CurrentItemProperty =
			DependencyProperty.Register("CurrentItem", typeof(object), typeof(RadGridView),
				new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static readonly DependencyProperty RowDetailsTemplateProperty =
			DependencyProperty.Register("RowDetailsTemplate", typeof(DataTemplate), typeof(RadGridView), new PropertyMetadata(null, OnRowsLayoutChanged));

		public static readonly RoutedEvent RowActivatedEvent =
			EventManager.RegisterRoutedEvent("RowActivated", RoutingStrategy.Bubble, typeof(EventHandler<RowEventArgs>), typeof(RadGridView));

		private readonly GridViewColumnCollection columns = new GridViewColumnCollection();
		private readonly ObservableCollection<object> selectedItems = new ObservableCollection<object>();
		private readonly ObservableCollection<SortDescriptor> sortDescriptors = new ObservableCollection<SortDescriptor>();
		private Decorator headerRow;
		private bool updatingSelection;
		private object anchorItem;
		private GridViewCell currentCell;

		static RadGridView()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(RadGridView), new FrameworkPropertyMetadata(typeof(RadGridView)));
		}

		public RadGridView()
		{
			Grid.SetIsSharedSizeScope(this, true);
			columns.CollectionChanged += OnColumnsChanged;
			selectedItems.CollectionChanged += OnSelectedItemsChanged;
			sortDescriptors.CollectionChanged += (s, e) => ApplySort();
		}

		public event EventHandler<SelectionChangeEventArgs> SelectionChanged;

		/// <summary>Raised when a row is double-clicked or Enter is pressed on the selected row.</summary>
		public event EventHandler<RowEventArgs> RowActivated
		{
			add { AddHandler(RowActivatedEvent, value); }
			remove { RemoveHandler(RowActivatedEvent, value); }
		}

		public event EventHandler<GridViewCurrentCellChangedEventArgs> CurrentCellChanged;

		public event EventHandler<RowLoadedEventArgs> RowLoaded;

		public event EventHandler<RowUnloadedEventArgs> RowUnloaded;

		public event EventHandler<GridViewCellClipboardEventArgs> CopyingCellClipboardContent;

		public GridViewColumnCollection Columns { get { return columns; } }

		public ObservableCollection<object> SelectedItems { get { return selectedItems; } }

		public ObservableCollection<SortDescriptor> SortDescriptors { get { return sortDescriptors; } }

		public bool AutoGenerateColumns
		{
			get { return (bool)GetValue(AutoGenerateColumnsProperty); }
			set { SetValue(AutoGenerateColumnsProperty, value); }
		}

		public bool IsReadOnly
		{
			get { return (bool)GetValue(IsReadOnlyProperty); }
			set { SetValue(IsReadOnlyProperty, value); }
		}

		public bool ShowGroupPanel
		{
			get { return (bool)GetValue(ShowGroupPanelProperty); }
			set { SetValue(ShowGroupPanelProperty, value); }
		}

		public SelectionMode SelectionMode
		{
			get { return (SelectionMode)GetValue(SelectionModeProperty); }
			set { SetValue(SelectionModeProperty, value); }
		}

		public object SelectedItem
		{
			get { return GetValue(SelectedItemProperty); }
			set { SetValue(SelectedItemProperty, value); }
		}

		public object CurrentItem
		{
			get { return GetValue(CurrentItemProperty); }
			set { SetValue(CurrentItemProperty, value); }
		}

		public DataTemplate RowDetailsTemplate
		{
			get { return (DataTemplate)GetValue(RowDetailsTemplateProperty); }
			set { SetValue(RowDetailsTemplateProperty, value); }
		}

		/// <summary>The cell last clicked, or null.</summary>
		public GridViewCell CurrentCell { get { return currentCell; } }

		/// <summary>The item and column of the current cell, or null.</summary>
		public GridViewCellInfo CurrentCellInfo
		{
			get { return currentCell == null ? null : new GridViewCellInfo(currentCell.ParentRow == null ? null : currentCell.ParentRow.Item, currentCell.Column); }
		}

		/// <summary>Reads the items again and redraws every row.</summary>
		public void Rebind()
		{
			Items.Refresh();
			RebuildRows();
		}

		/// <summary>Selects every item, whatever the selection mode.</summary>
		public void SelectAll()
		{
			SetSelection(Items.Cast<object>().ToList());
		}

		public void ScrollIntoView(object item)
		{
			var row = ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;
			if (row == null)
			{
				UpdateLayout();
				row = ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;
			}
			if (row != null)
				row.BringIntoView();
		}

		internal IEnumerable<GridViewColumn> ShownColumns
		{
			get { return columns.Select((c, i) => new { c, i }).OrderBy(x => x.c.DisplayIndex < 0 ? x.i : x.c.DisplayIndex).ThenBy(x => x.i).Select(x => x.c).ToList(); }
		}

		/// <summary>A grid with one column per shown column; Auto columns share their width across rows.</summary>
		internal Grid CreateColumnsGrid()
		{
			var grid = new Grid();
			foreach (var column in ShownColumns)
			{
				var width = column.Width;
				var definition = new ColumnDefinition();
				if (width.IsAbsolute)
					definition.Width = new GridLength(width.Value);
				else if (width.IsStar)
					definition.Width = new GridLength(width.Value, GridUnitType.Star);
				else
				{
					definition.Width = GridLength.Auto;
					definition.SharedSizeGroup = "C" + (uint)column.GetHashCode();
				}
				grid.ColumnDefinitions.Add(definition);
			}
			return grid;
		}

		internal void OnColumnsLayoutChanged()
		{
			RebuildHeader();
			RebuildRows();
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			headerRow = GetTemplateChild("PART_HeaderRow") as Decorator;
			// The rows' scroll bar always shows, so the header leaves room for it to line up.
			if (headerRow != null)
				headerRow.Margin = new Thickness(0, 0, SystemParameters.VerticalScrollBarWidth, 0);
			RebuildHeader();
		}

		protected override DependencyObject GetContainerForItemOverride()
		{
			return new GridViewRow();
		}

		protected override bool IsItemItsOwnContainerOverride(object item)
		{
			return item is GridViewRow;
		}

		protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
		{
			var row = (GridViewRow)element;
			row.GridViewDataControl = this;
			row.Item = item;
			row.IsSelected = selectedItems.Contains(item);
			row.Build();
			row.Loaded += OnRowLoaded;
			row.Unloaded += OnRowUnloaded;
			row.PreviewMouseLeftButtonDown += OnRowMouseDown;
			row.MouseDoubleClick += OnRowDoubleClick;
		}

		protected override void ClearContainerForItemOverride(DependencyObject element, object item)
		{
			var row = (GridViewRow)element;
			row.Loaded -= OnRowLoaded;
			row.Unloaded -= OnRowUnloaded;
			row.PreviewMouseLeftButtonDown -= OnRowMouseDown;
			row.MouseDoubleClick -= OnRowDoubleClick;
			base.ClearContainerForItemOverride(element, item);
		}

		protected override void OnItemsSourceChanged(System.Collections.IEnumerable oldValue, System.Collections.IEnumerable newValue)
		{
			base.OnItemsSourceChanged(oldValue, newValue);
			ApplySort();
		}

		protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
		{
			base.OnItemsChanged(e);
			GenerateColumns();
			// Items that left the grid leave the selection too.
			var gone = selectedItems.Where(x => !Items.Contains(x)).ToList();
			foreach (var item in gone)
				selectedItems.Remove(item);
		}

		/// <summary>
		/// Only Ctrl+C and Enter are handled. The arrow keys, which move the current row and cell
		/// in the library's grid, do nothing here, so the current cell changes only on a click.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled)
				return;
			if (e.Key == Key.C && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
			{
				CopySelection();
				e.Handled = true;
			}
			else if (e.Key == Key.Enter && SelectedItem != null)
			{
				var row = ItemContainerGenerator.ContainerFromItem(SelectedItem) as GridViewRowItem;
				if (row != null)
				{
					RaiseRowActivated(row);
					e.Handled = true;
				}
			}
		}

		internal void OnRowIsSelectedChanged(GridViewRow row, bool isSelected)
		{
			if (updatingSelection)
				return;
			if (isSelected && !selectedItems.Contains(row.Item))
			{
				if (SelectionMode == SelectionMode.Single)
					SelectOnly(row.Item);
				else
					selectedItems.Add(row.Item);
			}
			else if (!isSelected)
				selectedItems.Remove(row.Item);
		}

		private void OnRowMouseDown(object sender, MouseButtonEventArgs e)
		{
			var row = (GridViewRow)sender;
			var item = row.Item;
			var modifiers = Keyboard.Modifiers;
			var cell = FindCell(e.OriginalSource as DependencyObject);
			Focus();
			if (cell != null && cell.Column is GridViewSelectColumn)
			{
				// The select column's check box changes the selection itself.
				CurrentItem = item;
				SetCurrentCell(cell);
				return;
			}
			if (SelectionMode == SelectionMode.Multiple || (SelectionMode == SelectionMode.Extended && (modifiers & ModifierKeys.Control) != 0))
			{
				if (selectedItems.Contains(item))
					selectedItems.Remove(item);
				else
					selectedItems.Add(item);
				anchorItem = item;
			}
			else if (SelectionMode == SelectionMode.Extended && (modifiers & ModifierKeys.Shift) != 0 && anchorItem != null && Items.Contains(anchorItem))
			{
				int from = Items.IndexOf(anchorItem), to = Items.IndexOf(item);
				var range = Enumerable.Range(Math.Min(from, to), Math.Abs(to - from) + 1).Select(i => Items[i]).ToList();
				SetSelection(range);
			}
			else
			{
				SelectOnly(item);
				anchorItem = item;
			}
			CurrentItem = item;
			SetCurrentCell(cell);
		}

		private void OnRowDoubleClick(object sender, MouseButtonEventArgs e)
		{
			RaiseRowActivated((GridViewRowItem)sender);
		}

		private void RaiseRowActivated(GridViewRowItem row)
		{
			RaiseEvent(new RowEventArgs(RowActivatedEvent, this, row));
		}

		private void OnRowLoaded(object sender, RoutedEventArgs e)
		{
			var row = (GridViewRow)sender;
			var handler = RowLoaded;
			if (handler != null)
				handler(this, new RowLoadedEventArgs(row));
		}

		private void OnRowUnloaded(object sender, RoutedEventArgs e)
		{
			var handler = RowUnloaded;
			if (handler != null)
				handler(this, new RowUnloadedEventArgs((GridViewRow)sender));
		}

		private static GridViewCell FindCell(DependencyObject element)
		{
			var cell = element as GridViewCell;
			return cell ?? element.ParentOfType<GridViewCell>();
		}

		private void SetCurrentCell(GridViewCell cell)
		{
			if (cell == currentCell)
				return;
			var old = currentCell;
			currentCell = cell;
			var handler = CurrentCellChanged;
			if (handler != null)
				handler(this, new GridViewCurrentCellChangedEventArgs(old, cell));
		}

		private void SelectOnly(object item)
		{
			SetSelection(item == null ? new List<object>() : new List<object> { item });
		}

		private void SetSelection(IList<object> items)
		{
			var removed = selectedItems.Where(x => !items.Contains(x)).ToList();
			var added = items.Where(x => !selectedItems.Contains(x)).ToList();
			if (removed.Count == 0 && added.Count == 0)
				return;
			updatingSelection = true;
			try
			{
				selectedItems.Clear();
				foreach (var item in items)
					selectedItems.Add(item);
			}
			finally
			{
				updatingSelection = false;
			}
			SelectionDone(removed, added);
		}

		private void OnSelectedItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (updatingSelection)
				return;
			var removed = e.OldItems == null ? new List<object>() : e.OldItems.Cast<object>().ToList();
			var added = e.NewItems == null ? new List<object>() : e.NewItems.Cast<object>().ToList();
			if (e.Action == NotifyCollectionChangedAction.Reset)
				removed = Items.Cast<object>().Where(x => !selectedItems.Contains(x)).ToList();
			if (SelectionMode == SelectionMode.Single && selectedItems.Count > 1)
			{
				// One selected item at a time: the newest one stays.
				var keep = selectedItems[selectedItems.Count - 1];
				updatingSelection = true;
				try
				{
					foreach (var extra in selectedItems.Where(x => x != keep).ToList())
					{
						selectedItems.Remove(extra);
						removed.Add(extra);
					}
				}
				finally
				{
					updatingSelection = false;
				}
			}
			SelectionDone(removed, added);
		}

		// Brings SelectedItem and the rows in line with SelectedItems, then tells the handlers.
		private void SelectionDone(List<object> removed, List<object> added)
		{
			updatingSelection = true;
			try
			{
				SelectedItem = selectedItems.Count == 0 ? null : selectedItems[0];
				foreach (var item in removed.Concat(added))
				{
					var row = ItemContainerGenerator.ContainerFromItem(item) as GridViewRow;
					if (row != null)
						row.IsSelected = selectedItems.Contains(item);
				}
			}
			finally
			{
				updatingSelection = false;
			}
			var handler = SelectionChanged;
			if (handler != null && (removed.Count > 0 || added.Count > 0))
				handler(this, new SelectionChangeEventArgs(removed, added));
		}

		private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var grid = (RadGridView)d;
			if (grid.updatingSelection)
				return;
			if (e.NewValue == null)
				grid.SetSelection(new List<object>());
			else if (!grid.selectedItems.Contains(e.NewValue) || grid.selectedItems.Count > 1)
				grid.SelectOnly(e.NewValue);
		}

		private void CopySelection()
		{
			var bound = ShownColumns.ToList();
			var text = new StringBuilder();
			foreach (var item in Items.Cast<object>().Where(selectedItems.Contains))
			{
				var values = new List<string>();
				foreach (var column in bound)
				{
					var boundColumn = column as GridViewBoundColumnBase;
					var args = new GridViewCellClipboardEventArgs(new GridViewCellInfo(item, column), boundColumn == null ? null : boundColumn.GetValueFor(item));
					var handler = CopyingCellClipboardContent;
					if (handler != null)
						handler(this, args);
					if (!args.Cancel)
						values.Add(Convert.ToString(args.Value));
				}
				text.AppendLine(string.Join("\t", values));
			}
			if (text.Length > 0)
				Clipboard.SetText(text.ToString());
		}

		private void ApplySort()
		{
			if (!Items.CanSort)
				return;
			using (Items.DeferRefresh())
			{
				Items.SortDescriptions.Clear();
				foreach (var descriptor in sortDescriptors)
					Items.SortDescriptions.Add(new SortDescription(descriptor.Member, descriptor.SortDirection));
			}
		}

		private void OnColumnsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.OldItems != null)
				foreach (GridViewColumn column in e.OldItems)
				{
					column.Owner = null;
					RemoveLogicalChild(column);
				}
			if (e.NewItems != null)
				foreach (GridViewColumn column in e.NewItems)
				{
					column.Owner = this;
					AddLogicalChild(column);
				}
			OnColumnsLayoutChanged();
		}

		protected override System.Collections.IEnumerator LogicalChildren
		{
			get
			{
				var children = new List<object>();
				var baseChildren = base.LogicalChildren;
				while (baseChildren != null && baseChildren.MoveNext())
					children.Add(baseChildren.Current);
				children.AddRange(columns);
				return children.GetEnumerator();
			}
		}

		// With AutoGenerateColumns, a grid given no columns of its own shows one per property of its first item.
		private void GenerateColumns()
		{
			if (!AutoGenerateColumns || columns.Any(c => !c.IsAutoGenerated))
				return;
			var first = Items.Cast<object>().FirstOrDefault();
			var names = first == null ? new List<string>() : TypeDescriptor.GetProperties(first).Cast<PropertyDescriptor>().Where(p => p.IsBrowsable).Select(p => p.Name).ToList();
			if (names.SequenceEqual(columns.Select(c => c.UniqueName)))
				return;
			columns.Clear();
			foreach (var name in names)
				columns.Add(new GridViewDataColumn { Header = name, DataMemberBinding = new Binding(name), IsAutoGenerated = true });
		}

		private void RebuildHeader()
		{
			if (headerRow == null)
				return;
			var layout = CreateColumnsGrid();
			int index = 0;
			foreach (var column in ShownColumns)
			{
				// Each header is plain content with no input handling. Clicking it does not sort
				// and dragging its edge does not resize, unlike the library's grid, where a header
				// click sorts by that column and the edge resizes it. Rows here are sorted only
				// through SortDescriptors.
				var header = new ContentControl { Margin = new Thickness(3, 2, 3, 2), FontWeight = FontWeights.SemiBold, Focusable = false };
				header.SetBinding(ContentControl.ContentProperty, new Binding("Header") { Source = column });
				Grid.SetColumn(header, index++);
				layout.Children.Add(header);
			}
			headerRow.Child = layout;
		}

		private void RebuildRows()
		{
			foreach (var item in Items)
			{
				var row = ItemContainerGenerator.ContainerFromItem(item) as GridViewRow;
				if (row != null)
					row.Build();
			}
		}

		private static void OnRowsLayoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((RadGridView)d).RebuildRows();
		}

		private static void OnAutoGenerateColumnsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var grid = (RadGridView)d;
			if ((bool)e.NewValue)
				grid.GenerateColumns();
			else
				foreach (var column in grid.columns.Where(c => c.IsAutoGenerated).ToList())
					grid.columns.Remove(column);
		}
	}
}

namespace Telerik.Windows.Data
{
	/// <summary>Sorts the grid's items by one member.</summary>
	public class SortDescriptor
	{
		public string Member { get; set; }

		public ListSortDirection SortDirection { get; set; }
	}
}
