// Stand-in for the third-party WPF control library that can't be had here: a pager that splits
// its source into pages of PageSize items, offers the current page as PagedSource and shows
// "Page n of m" with a button per page.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.Data.DataPager;

namespace Telerik.Windows.Controls
{
	/// <summary>
	/// The library's pager also raises PageIndexChanging and PageIndexChanged and has first,
	/// previous, next and last page moves. This stub raises no paging events, and MoveToPage is its
	/// only move method.
	/// </summary>
	[TemplatePart(Name = "PART_PageText", Type = typeof(TextBlock))]
	public class RadDataPager : Control
	{
		public static readonly DependencyProperty SourceProperty =
			DependencyProperty.Register("Source", typeof(IEnumerable), typeof(RadDataPager), new PropertyMetadata(null, OnSourceChanged));

		public static readonly DependencyProperty PageSizeProperty =
			DependencyProperty.Register("PageSize", typeof(int), typeof(RadDataPager), new PropertyMetadata(0, OnPagingChanged));

		public static readonly DependencyProperty PageIndexProperty =
			DependencyProperty.Register("PageIndex", typeof(int), typeof(RadDataPager), new PropertyMetadata(0, OnPagingChanged));

		private static readonly DependencyPropertyKey PagedSourcePropertyKey =
			DependencyProperty.RegisterReadOnly("PagedSource", typeof(IEnumerable), typeof(RadDataPager), new PropertyMetadata(null));

		public static readonly DependencyProperty PagedSourceProperty = PagedSourcePropertyKey.DependencyProperty;

		private static readonly DependencyPropertyKey PageCountPropertyKey =
			DependencyProperty.RegisterReadOnly("PageCount", typeof(int), typeof(RadDataPager), new PropertyMetadata(0));

		public static readonly DependencyProperty PageCountProperty = PageCountPropertyKey.DependencyProperty;

		private static readonly DependencyPropertyKey PageNumbersPropertyKey =
			DependencyProperty.RegisterReadOnly("PageNumbers", typeof(IEnumerable<int>), typeof(RadDataPager), new PropertyMetadata(null));

		public static readonly DependencyProperty PageNumbersProperty = PageNumbersPropertyKey.DependencyProperty;

		private TextBlock pageText;

		static RadDataPager()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(RadDataPager), new FrameworkPropertyMetadata(typeof(RadDataPager)));
		}

		public IEnumerable Source
		{
			get { return (IEnumerable)GetValue(SourceProperty); }
			set { SetValue(SourceProperty, value); }
		}

		/// <summary>Items per page; 0 puts everything on one page.</summary>
		public int PageSize
		{
			get { return (int)GetValue(PageSizeProperty); }
			set { SetValue(PageSizeProperty, value); }
		}

		/// <summary>The zero-based index of the page shown.</summary>
		public int PageIndex
		{
			get { return (int)GetValue(PageIndexProperty); }
			set { SetValue(PageIndexProperty, value); }
		}

		/// <summary>The items of the page shown.</summary>
		public IEnumerable PagedSource
		{
			get { return (IEnumerable)GetValue(PagedSourceProperty); }
		}

		public int PageCount
		{
			get { return (int)GetValue(PageCountProperty); }
		}

		/// <summary>The page numbers, from 1, the page buttons show.</summary>
		public IEnumerable<int> PageNumbers
		{
			get { return (IEnumerable<int>)GetValue(PageNumbersProperty); }
		}

		/// <summary>Shows the page with the given zero-based index; false if there is no such page.</summary>
		public bool MoveToPage(int pageIndex)
		{
			if (pageIndex < 0 || pageIndex >= Math.Max(1, PageCount))
				return false;
			PageIndex = pageIndex;
			return true;
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			pageText = GetTemplateChild("PART_PageText") as TextBlock;
			Repage();
		}

		private void Repage()
		{
			var items = Source == null ? new List<object>() : Source.Cast<object>().ToList();
			int size = PageSize;
			int count = size <= 0 ? 1 : Math.Max(1, (items.Count + size - 1) / size);
			SetValue(PageCountPropertyKey, count);
			SetValue(PageNumbersPropertyKey, Enumerable.Range(1, count).ToList());
			if (PageIndex >= count)
			{
				PageIndex = count - 1;
				return;
			}
			SetValue(PagedSourcePropertyKey, size <= 0 ? items : items.Skip(PageIndex * size).Take(size).ToList());
			if (pageText != null)
				pageText.Text = string.Format(CultureInfo.CurrentCulture, "{0} {1} {2} {3}",
					LocalizationManager.GetString("RadDataPagerPage"), PageIndex + 1, LocalizationManager.GetString("RadDataPagerOf"), count);
		}

		private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			Repage();
		}

		private static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var pager = (RadDataPager)d;
			var oldSource = e.OldValue as INotifyCollectionChanged;
			if (oldSource != null)
				oldSource.CollectionChanged -= pager.OnSourceCollectionChanged;
			var newSource = e.NewValue as INotifyCollectionChanged;
			if (newSource != null)
				newSource.CollectionChanged += pager.OnSourceCollectionChanged;
			pager.Repage();
		}

		private static void OnPagingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((RadDataPager)d).Repage();
		}
	}
}

namespace Telerik.Windows.Controls.Data.DataPager
{
	/// <summary>The pager's row of numbered page buttons; a click shows that page.</summary>
	public class NumericElementsPresenter : ItemsControl
	{
		private static readonly ItemsPanelTemplate RowPanel = CreateRowPanel();

		static NumericElementsPresenter()
		{
			ItemsPanelProperty.OverrideMetadata(typeof(NumericElementsPresenter), new FrameworkPropertyMetadata(RowPanel));
		}

		protected override DependencyObject GetContainerForItemOverride()
		{
			return new Button { Margin = new Thickness(1), MinWidth = 22 };
		}

		protected override bool IsItemItsOwnContainerOverride(object item)
		{
			return false;
		}

		protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
		{
			var button = (Button)element;
			button.Content = new TextBlock { Text = Convert.ToString(item, CultureInfo.CurrentCulture) };
			button.Click -= OnPageButtonClick;
			button.Click += OnPageButtonClick;
		}

		private void OnPageButtonClick(object sender, RoutedEventArgs e)
		{
			var pager = TemplatedParent as RadDataPager ?? this.ParentOfType<RadDataPager>();
			var number = ItemContainerGenerator.ItemFromContainer((DependencyObject)sender);
			if (pager != null && number is int)
				pager.MoveToPage((int)number - 1);
		}

		private static ItemsPanelTemplate CreateRowPanel()
		{
			var factory = new FrameworkElementFactory(typeof(StackPanel));
			factory.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
			return new ItemsPanelTemplate(factory);
		}
	}
}
