// Stand-in for the third-party WPF control library that can't be had here: the context menu that
// is attached to an element, knows which element was clicked and raises Opening first, and its
// menu items whose Click carries the library's routed event arguments.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Telerik.Windows.Controls
{
	public class RadContextMenu : ContextMenu
	{
		public static readonly DependencyProperty ContextMenuProperty =
			DependencyProperty.RegisterAttached("ContextMenu", typeof(RadContextMenu), typeof(RadContextMenu), new PropertyMetadata(null, OnContextMenuChanged));

		public static readonly RoutedEvent OpeningEvent =
			EventManager.RegisterRoutedEvent("Opening", RoutingStrategy.Bubble, typeof(RadRoutedEventHandler), typeof(RadContextMenu));

		private DependencyObject clickedElement;

		public static RadContextMenu GetContextMenu(DependencyObject element)
		{
			return (RadContextMenu)element.GetValue(ContextMenuProperty);
		}

		public static void SetContextMenu(DependencyObject element, RadContextMenu value)
		{
			element.SetValue(ContextMenuProperty, value);
		}

		/// <summary>Raised before the menu opens; a handler that sets Handled keeps it closed.</summary>
		public event RadRoutedEventHandler Opening
		{
			add { AddHandler(OpeningEvent, value); }
			remove { RemoveHandler(OpeningEvent, value); }
		}

		/// <summary>The element under the pointer when the menu was asked for, or its nearest ancestor of type T.</summary>
		public T GetClickedElement<T>() where T : DependencyObject
		{
			var match = clickedElement as T;
			return match ?? clickedElement.ParentOfType<T>();
		}

		protected override DependencyObject GetContainerForItemOverride()
		{
			return new RadMenuItem();
		}

		protected override bool IsItemItsOwnContainerOverride(object item)
		{
			return item is MenuItem || item is Separator;
		}

		private static void OnContextMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var owner = d as FrameworkElement;
			if (owner == null)
				return;
			var oldMenu = e.OldValue as RadContextMenu;
			var newMenu = e.NewValue as RadContextMenu;
			if (oldMenu != null)
			{
				owner.ContextMenuOpening -= OnOwnerContextMenuOpening;
				BindingOperations.ClearBinding(oldMenu, DataContextProperty);
				if (owner.ContextMenu == oldMenu)
					owner.ContextMenu = null;
			}
			if (newMenu != null)
			{
				// The menu shows the owner's data unless it was given its own.
				if (newMenu.ReadLocalValue(DataContextProperty) == DependencyProperty.UnsetValue)
					newMenu.SetBinding(DataContextProperty, new Binding("DataContext") { Source = owner });
				owner.ContextMenu = newMenu;
				owner.ContextMenuOpening += OnOwnerContextMenuOpening;
			}
		}

		private static void OnOwnerContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			var owner = (FrameworkElement)sender;
			var menu = GetContextMenu(owner);
			if (menu == null)
				return;
			menu.clickedElement = (e.OriginalSource as DependencyObject) ?? (Mouse.DirectlyOver as DependencyObject) ?? owner;
			menu.PlacementTarget = owner;
			var args = new RadRoutedEventArgs(OpeningEvent, menu);
			menu.RaiseEvent(args);
			if (args.Handled)
				e.Handled = true;
		}
	}

	public class RadMenuItem : MenuItem
	{
		public new static readonly RoutedEvent ClickEvent =
			EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble, typeof(RadRoutedEventHandler), typeof(RadMenuItem));

		/// <summary>The template the icon is drawn with; the item's data is its content.</summary>
		public static readonly DependencyProperty IconTemplateProperty =
			DependencyProperty.Register("IconTemplate", typeof(DataTemplate), typeof(RadMenuItem), new PropertyMetadata(null, OnIconTemplateChanged));

		public DataTemplate IconTemplate
		{
			get { return (DataTemplate)GetValue(IconTemplateProperty); }
			set { SetValue(IconTemplateProperty, value); }
		}

		public new event RadRoutedEventHandler Click
		{
			add { AddHandler(ClickEvent, value); }
			remove { RemoveHandler(ClickEvent, value); }
		}

		private static void OnIconTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var item = (RadMenuItem)d;
			var template = e.NewValue as DataTemplate;
			if (template == null)
				item.ClearValue(IconProperty);
			else
			{
				var presenter = new ContentPresenter { ContentTemplate = template };
				presenter.SetBinding(ContentPresenter.ContentProperty, new Binding("DataContext") { Source = item });
				item.Icon = presenter;
			}
		}

		protected override void OnClick()
		{
			RaiseEvent(new RadRoutedEventArgs(ClickEvent, this));
			base.OnClick();
		}

		protected override DependencyObject GetContainerForItemOverride()
		{
			return new RadMenuItem();
		}

		protected override bool IsItemItsOwnContainerOverride(object item)
		{
			return item is MenuItem || item is Separator;
		}
	}
}
