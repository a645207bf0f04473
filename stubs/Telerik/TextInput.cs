// Stand-in for the third-party WPF control library that can't be had here: a text box with a
// watermark, and an auto-complete box that filters its items by the typed text and offers the
// matches in a drop-down.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Telerik.Windows.Controls
{
	/// <summary>
	/// Only the two case-insensitive modes exist in this stub, while the library's enum also has
	/// case-sensitive variants of both, so code naming those will not compile against it.
	/// </summary>
	public enum TextSearchMode
	{
		StartsWith,
		Contains
	}

	/// <summary>
	/// Only Single exists in this stub, while the library's enum also offers Multiple, so code
	/// naming Multiple will not compile against it.
	/// </summary>
	public enum AutoCompleteSelectionMode
	{
		Single
	}

	public class RadWatermarkTextBox : TextBox
	{
		public static readonly DependencyProperty WatermarkContentProperty =
			DependencyProperty.Register("WatermarkContent", typeof(object), typeof(RadWatermarkTextBox), new PropertyMetadata(null));

		/// <summary>The text as typed so far; kept equal to Text both ways.</summary>
		public static readonly DependencyProperty CurrentTextProperty =
			DependencyProperty.Register("CurrentText", typeof(string), typeof(RadWatermarkTextBox),
				new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnCurrentTextChanged));

		static RadWatermarkTextBox()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(RadWatermarkTextBox), new FrameworkPropertyMetadata(typeof(RadWatermarkTextBox)));
		}

		public object WatermarkContent
		{
			get { return GetValue(WatermarkContentProperty); }
			set { SetValue(WatermarkContentProperty, value); }
		}

		public string CurrentText
		{
			get { return (string)GetValue(CurrentTextProperty); }
			set { SetValue(CurrentTextProperty, value); }
		}

		protected override void OnTextChanged(TextChangedEventArgs e)
		{
			if (CurrentText != Text)
				CurrentText = Text;
			base.OnTextChanged(e);
		}

		private static void OnCurrentTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var box = (RadWatermarkTextBox)d;
			var text = (string)e.NewValue ?? string.Empty;
			if (box.Text != text)
				box.Text = text;
		}
	}

	/// <summary>Chooses the items that match the typed text.</summary>
	public class FilteringBehavior
	{
		/// <summary>
		/// The items whose text (read through textSearchPath) starts with or contains searchText,
		/// ignoring case, leaving out escapedItems. Empty search text matches nothing.
		/// </summary>
		public virtual IEnumerable<object> FindMatchingItems(string searchText, IList items, IEnumerable<object> escapedItems, string textSearchPath, TextSearchMode textSearchMode)
		{
			if (string.IsNullOrEmpty(searchText) || items == null)
				return Enumerable.Empty<object>();
			var escaped = escapedItems == null ? new HashSet<object>() : new HashSet<object>(escapedItems);
			var compare = CultureInfo.CurrentCulture.CompareInfo;
			return items.Cast<object>().Where(item =>
			{
				if (item == null || escaped.Contains(item))
					return false;
				var text = ItemText.Get(item, textSearchPath);
				if (textSearchMode == TextSearchMode.StartsWith)
					return compare.IsPrefix(text, searchText, CompareOptions.IgnoreCase);
				return compare.IndexOf(text, searchText, CompareOptions.IgnoreCase) >= 0;
			}).ToList();
		}
	}

	internal static class ItemText
	{
		/// <summary>The item's text: the value at the dotted property path, or the item itself.</summary>
		public static string Get(object item, string path)
		{
			object value = item;
			if (!string.IsNullOrEmpty(path))
			{
				foreach (var name in path.Split('.'))
				{
					if (value == null)
						break;
					var property = TypeDescriptor.GetProperties(value)[name];
					value = property == null ? null : property.GetValue(value);
				}
			}
			return value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
		}
	}

	[TemplatePart(Name = "PART_EditableTextBox", Type = typeof(TextBox))]
	[TemplatePart(Name = "PART_ListBox", Type = typeof(ListBox))]
	public class RadAutoCompleteBox : Selector
	{
		public static readonly DependencyProperty SearchTextProperty =
			DependencyProperty.Register("SearchText", typeof(string), typeof(RadAutoCompleteBox),
				new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSearchTextChanged));

		public static readonly DependencyProperty TextBoxStyleProperty =
			DependencyProperty.Register("TextBoxStyle", typeof(Style), typeof(RadAutoCompleteBox), new PropertyMetadata(null));

		/// <summary>
		/// SelectionMode is stored here but never read, so the box keeps a single SelectedItem
		/// whatever the value, unlike the library, which can select several items in Multiple mode.
		/// </summary>
		public static readonly DependencyProperty SelectionModeProperty =
			DependencyProperty.Register("SelectionMode", typeof(AutoCompleteSelectionMode), typeof(RadAutoCompleteBox), new PropertyMetadata(AutoCompleteSelectionMode.Single));

		public static readonly DependencyProperty IsDropDownOpenProperty =
			DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(RadAutoCompleteBox),
				new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static readonly DependencyProperty FilteringBehaviorProperty =
			DependencyProperty.Register("FilteringBehavior", typeof(FilteringBehavior), typeof(RadAutoCompleteBox), new PropertyMetadata(null));

		public static readonly DependencyProperty DropDownItemTemplateProperty =
			DependencyProperty.Register("DropDownItemTemplate", typeof(DataTemplate), typeof(RadAutoCompleteBox), new PropertyMetadata(null));

		public static readonly DependencyProperty TextSearchPathProperty =
			DependencyProperty.Register("TextSearchPath", typeof(string), typeof(RadAutoCompleteBox), new PropertyMetadata(null));

		public static readonly DependencyProperty TextSearchModeProperty =
			DependencyProperty.Register("TextSearchMode", typeof(TextSearchMode), typeof(RadAutoCompleteBox), new PropertyMetadata(TextSearchMode.StartsWith));

		private static readonly DependencyPropertyKey FilteredItemsPropertyKey =
			DependencyProperty.RegisterReadOnly("FilteredItems", typeof(IEnumerable), typeof(RadAutoCompleteBox), new PropertyMetadata(null));

		public static readonly DependencyProperty FilteredItemsProperty = FilteredItemsPropertyKey.DependencyProperty;

		private TextBox textBox;
		private ListBox listBox;
		private bool pickingItem;

		static RadAutoCompleteBox()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(RadAutoCompleteBox), new FrameworkPropertyMetadata(typeof(RadAutoCompleteBox)));
		}

		public event EventHandler SearchTextChanged;

		public string SearchText
		{
			get { return (string)GetValue(SearchTextProperty); }
			set { SetValue(SearchTextProperty, value); }
		}

		public Style TextBoxStyle
		{
			get { return (Style)GetValue(TextBoxStyleProperty); }
			set { SetValue(TextBoxStyleProperty, value); }
		}

		public AutoCompleteSelectionMode SelectionMode
		{
			get { return (AutoCompleteSelectionMode)GetValue(SelectionModeProperty); }
			set { SetValue(SelectionModeProperty, value); }
		}

		public bool IsDropDownOpen
		{
			get { return (bool)GetValue(IsDropDownOpenProperty); }
			set { SetValue(IsDropDownOpenProperty, value); }
		}

		public FilteringBehavior FilteringBehavior
		{
			get { return (FilteringBehavior)GetValue(FilteringBehaviorProperty); }
			set { SetValue(FilteringBehaviorProperty, value); }
		}

		/// <summary>How each suggestion in the drop-down is drawn.</summary>
		public DataTemplate DropDownItemTemplate
		{
			get { return (DataTemplate)GetValue(DropDownItemTemplateProperty); }
			set { SetValue(DropDownItemTemplateProperty, value); }
		}

		public string TextSearchPath
		{
			get { return (string)GetValue(TextSearchPathProperty); }
			set { SetValue(TextSearchPathProperty, value); }
		}

		public TextSearchMode TextSearchMode
		{
			get { return (TextSearchMode)GetValue(TextSearchModeProperty); }
			set { SetValue(TextSearchModeProperty, value); }
		}

		public IEnumerable FilteredItems
		{
			get { return (IEnumerable)GetValue(FilteredItemsProperty); }
		}

		public override void OnApplyTemplate()
		{
			if (listBox != null)
				listBox.PreviewMouseLeftButtonUp -= OnListBoxMouseUp;
			base.OnApplyTemplate();
			textBox = GetTemplateChild("PART_EditableTextBox") as TextBox;
			listBox = GetTemplateChild("PART_ListBox") as ListBox;
			if (listBox != null)
				listBox.PreviewMouseLeftButtonUp += OnListBoxMouseUp;
		}

		protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
		{
			base.OnGotKeyboardFocus(e);
			if (textBox != null && e.NewFocus == this)
				textBox.Focus();
		}

		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			base.OnPreviewKeyDown(e);
			if (e.Handled || listBox == null || !IsDropDownOpen)
				return;
			switch (e.Key)
			{
				case Key.Down:
					listBox.SelectedIndex = Math.Min(listBox.SelectedIndex + 1, listBox.Items.Count - 1);
					e.Handled = true;
					break;
				case Key.Up:
					listBox.SelectedIndex = Math.Max(listBox.SelectedIndex - 1, -1);
					e.Handled = true;
					break;
				case Key.Enter:
					if (listBox.SelectedItem != null)
					{
						Pick(listBox.SelectedItem);
						e.Handled = true;
					}
					break;
				case Key.Escape:
					IsDropDownOpen = false;
					e.Handled = true;
					break;
			}
		}

		protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			base.OnItemsChanged(e);
			Filter();
		}

		private void OnListBoxMouseUp(object sender, MouseButtonEventArgs e)
		{
			var item = ItemsControl.ContainerFromElement(listBox, e.OriginalSource as DependencyObject) as ListBoxItem;
			if (item != null)
				Pick(listBox.ItemContainerGenerator.ItemFromContainer(item));
		}

		private void Pick(object item)
		{
			pickingItem = true;
			try
			{
				// The text first, so a SelectionChanged handler may still replace it.
				SearchText = ItemText.Get(item, TextSearchPath ?? DisplayMemberPath);
				IsDropDownOpen = false;
				SelectedItem = item;
			}
			finally
			{
				pickingItem = false;
			}
			if (textBox != null)
				textBox.CaretIndex = textBox.Text.Length;
		}

		private void Filter()
		{
			var behavior = FilteringBehavior ?? new FilteringBehavior();
			var escaped = SelectedItem == null ? Enumerable.Empty<object>() : new[] { SelectedItem };
			// The behavior gets the items as a list of objects, which it may read as IEnumerable<object>.
			var matches = behavior.FindMatchingItems(SearchText, Items.Cast<object>().ToList(), escaped, TextSearchPath ?? DisplayMemberPath, TextSearchMode);
			var list = matches == null ? new List<object>() : matches.ToList();
			SetValue(FilteredItemsPropertyKey, list);
			if (!pickingItem)
				IsDropDownOpen = list.Count > 0 && IsKeyboardFocusWithin;
		}

		private static void OnSearchTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var box = (RadAutoCompleteBox)d;
			if (!box.pickingItem && box.SelectedItem != null && (string)e.NewValue != ItemText.Get(box.SelectedItem, box.TextSearchPath ?? box.DisplayMemberPath))
				box.SelectedItem = null;
			box.Filter();
			var handler = box.SearchTextChanged;
			if (handler != null)
				handler(box, EventArgs.Empty);
		}
	}
}
