// Stand-in for the third-party WPF control library that can't be had here: the docking layout.
// A RadDocking holds split containers (stacked top to bottom), each holding pane groups (side by
// side), each a tab control of panes. Panes carry a serialization tag by which SaveLayout and
// LoadLayout write and restore the arrangement as XML. Panes are never taken out into windows of
// their own in this stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Xml;
using System.Xml.Linq;
using Telerik.Windows.Controls.Docking;

namespace Telerik.Windows.Controls
{
	public class RadDocking : ItemsControl
	{
		public static readonly DependencyProperty SerializationTagProperty =
			DependencyProperty.RegisterAttached("SerializationTag", typeof(string), typeof(RadDocking), new PropertyMetadata(null));

		public static readonly DependencyProperty ActivePaneProperty =
			DependencyProperty.Register("ActivePane", typeof(RadPane), typeof(RadDocking), new PropertyMetadata(null, OnActivePaneChanged));

		private static readonly ItemsPanelTemplate StackedPanel =
			new ItemsPanelTemplate(new FrameworkElementFactory(typeof(UniformGrid), "Panel").WithValue(UniformGrid.ColumnsProperty, 1));

		static RadDocking()
		{
			ItemsPanelProperty.OverrideMetadata(typeof(RadDocking), new FrameworkPropertyMetadata(StackedPanel));
		}

		public static string GetSerializationTag(DependencyObject element)
		{
			return (string)element.GetValue(SerializationTagProperty);
		}

		public static void SetSerializationTag(DependencyObject element, string value)
		{
			element.SetValue(SerializationTagProperty, value);
		}

		public RadPane ActivePane
		{
			get { return (RadPane)GetValue(ActivePaneProperty); }
			set { SetValue(ActivePaneProperty, value); }
		}

		/// <summary>Every pane in the layout, container by container.</summary>
		public IEnumerable<RadPane> Panes
		{
			get { return Items.OfType<RadSplitContainer>().SelectMany(c => c.Panes).ToList(); }
		}

		/// <summary>Writes the containers, groups and panes (by serialization tag) as XML.</summary>
		public void SaveLayout(Stream destination)
		{
			var root = new XElement("RadDocking",
				Items.OfType<RadSplitContainer>().Select(SaveContainer));
			using (var writer = XmlWriter.Create(destination, new XmlWriterSettings { CloseOutput = false, Indent = true }))
				new XDocument(root).Save(writer);
		}

		/// <summary>
		/// Arranges the panes as the XML written by SaveLayout says. A pane is found by its
		/// serialization tag; a tag with no pane gets a new, empty pane. Panes the layout does not
		/// name stay where they are; groups and containers left empty are removed.
		/// </summary>
		public void LoadLayout(Stream source)
		{
			var root = XDocument.Load(source).Root;
			if (root == null)
				return;
			var byTag = new Dictionary<string, RadPane>();
			foreach (var pane in Panes)
			{
				var tag = GetSerializationTag(pane);
				if (!string.IsNullOrEmpty(tag) && !byTag.ContainsKey(tag))
					byTag.Add(tag, pane);
			}
			var restored = root.Elements("RadSplitContainer").Select(x => LoadContainer(x, byTag)).Where(c => c.Items.Count > 0).ToList();
			foreach (var container in Items.OfType<RadSplitContainer>().ToList())
			{
				container.RemoveEmptyGroups();
				if (container.Items.Count == 0)
					Items.Remove(container);
			}
			foreach (var container in restored)
				Items.Add(container);
		}

		private static XElement SaveContainer(RadSplitContainer container)
		{
			return new XElement("RadSplitContainer",
				new XAttribute("InitialPosition", container.InitialPosition),
				container.Items.OfType<object>().Select(item =>
				{
					var nested = item as RadSplitContainer;
					if (nested != null)
						return SaveContainer(nested);
					var group = item as RadPaneGroup;
					if (group == null)
						return null;
					return new XElement("RadPaneGroup",
						new XAttribute("SelectedIndex", group.SelectedIndex),
						group.Items.OfType<RadPane>().Select(pane => new XElement("RadPane",
							new XAttribute("SerializationTag", GetSerializationTag(pane) ?? string.Empty),
							new XAttribute("IsHidden", pane.IsHidden),
							new XAttribute("Title", Convert.ToString(pane.Title) ?? string.Empty),
							new XAttribute("Header", Convert.ToString(pane.Header) ?? string.Empty))));
				}));
		}

		private static RadSplitContainer LoadContainer(XElement element, Dictionary<string, RadPane> byTag)
		{
			DockState position;
			var container = new RadSplitContainer();
			if (Enum.TryParse((string)element.Attribute("InitialPosition"), out position))
				container.InitialPosition = position;
			foreach (var child in element.Elements())
			{
				if (child.Name == "RadSplitContainer")
				{
					var nested = LoadContainer(child, byTag);
					if (nested.Items.Count > 0)
						container.Items.Add(nested);
				}
				else if (child.Name == "RadPaneGroup")
				{
					var group = new RadPaneGroup();
					foreach (var paneElement in child.Elements("RadPane"))
					{
						var tag = (string)paneElement.Attribute("SerializationTag");
						if (string.IsNullOrEmpty(tag))
							continue;
						RadPane pane;
						if (byTag.TryGetValue(tag, out pane))
						{
							byTag.Remove(tag);
							pane.RemoveFromParent();
						}
						else
						{
							pane = new RadPane { Title = (string)paneElement.Attribute("Title"), Header = (string)paneElement.Attribute("Header") };
							SetSerializationTag(pane, tag);
						}
						pane.IsHidden = (bool?)paneElement.Attribute("IsHidden") ?? false;
						group.Items.Add(pane);
					}
					var selected = (int?)child.Attribute("SelectedIndex") ?? 0;
					if (group.Items.Count > 0)
					{
						group.SelectedIndex = Math.Max(0, Math.Min(selected, group.Items.Count - 1));
						container.Items.Add(group);
					}
				}
			}
			return container;
		}

		private static void OnActivePaneChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var pane = e.NewValue as RadPane;
			if (pane != null && pane.PaneGroup != null)
				pane.PaneGroup.SelectedItem = pane;
		}
	}

	/// <summary>Holds pane groups (or nested containers) side by side.</summary>
	public class RadSplitContainer : ItemsControl
	{
		public static readonly DependencyProperty InitialPositionProperty =
			DependencyProperty.Register("InitialPosition", typeof(DockState), typeof(RadSplitContainer), new PropertyMetadata(DockState.DockedLeft));

		private static readonly ItemsPanelTemplate SideBySidePanel =
			new ItemsPanelTemplate(new FrameworkElementFactory(typeof(UniformGrid), "Panel").WithValue(UniformGrid.RowsProperty, 1));

		static RadSplitContainer()
		{
			ItemsPanelProperty.OverrideMetadata(typeof(RadSplitContainer), new FrameworkPropertyMetadata(SideBySidePanel));
		}

		/// <summary>Where the container was docked when created.</summary>
		public DockState InitialPosition
		{
			get { return (DockState)GetValue(InitialPositionProperty); }
			set { SetValue(InitialPositionProperty, value); }
		}

		internal IEnumerable<RadPane> Panes
		{
			get
			{
				foreach (var item in Items)
				{
					var group = item as RadPaneGroup;
					if (group != null)
						foreach (var pane in group.Items.OfType<RadPane>())
							yield return pane;
					var nested = item as RadSplitContainer;
					if (nested != null)
						foreach (var pane in nested.Panes)
							yield return pane;
				}
			}
		}

		internal void RemoveEmptyGroups()
		{
			foreach (var item in Items.OfType<object>().ToList())
			{
				var group = item as RadPaneGroup;
				if (group != null && group.Items.Count == 0)
					Items.Remove(group);
				var nested = item as RadSplitContainer;
				if (nested != null)
				{
					nested.RemoveEmptyGroups();
					if (nested.Items.Count == 0)
						Items.Remove(nested);
				}
			}
		}
	}

	/// <summary>Shows its panes as tabs.</summary>
	public class RadPaneGroup : TabControl
	{
		/// <summary>Whether the content of tabs not shown is kept; a tab's content object is always kept here.</summary>
		public bool IsContentPreserved { get; set; }

		protected override DependencyObject GetContainerForItemOverride()
		{
			return new RadPane();
		}

		protected override bool IsItemItsOwnContainerOverride(object item)
		{
			return item is TabItem;
		}

		protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			base.OnItemsChanged(e);
			if (e.OldItems != null)
				foreach (var pane in e.OldItems.OfType<RadPane>())
					if (pane.PaneGroup == this)
						pane.PaneGroup = null;
			if (e.NewItems != null)
				foreach (var pane in e.NewItems.OfType<RadPane>())
					pane.PaneGroup = this;
			if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
				foreach (var pane in Items.OfType<RadPane>())
					pane.PaneGroup = this;
		}
	}

	/// <summary>A tab of a pane group.</summary>
	public class RadPane : TabItem
	{
		public static readonly DependencyProperty TitleProperty =
			DependencyProperty.Register("Title", typeof(object), typeof(RadPane), new PropertyMetadata(null));

		public static readonly DependencyProperty IsHiddenProperty =
			DependencyProperty.Register("IsHidden", typeof(bool), typeof(RadPane), new PropertyMetadata(false, OnIsHiddenChanged));

		public static readonly DependencyProperty IsFloatingProperty =
			DependencyProperty.Register("IsFloating", typeof(bool), typeof(RadPane), new PropertyMetadata(false));

		public static readonly DependencyProperty IsFloatingOnlyProperty =
			DependencyProperty.Register("IsFloatingOnly", typeof(bool), typeof(RadPane), new PropertyMetadata(false));

		public object Title
		{
			get { return GetValue(TitleProperty); }
			set { SetValue(TitleProperty, value); }
		}

		/// <summary>A hidden pane keeps its place but shows no tab.</summary>
		public bool IsHidden
		{
			get { return (bool)GetValue(IsHiddenProperty); }
			set { SetValue(IsHiddenProperty, value); }
		}

		public bool IsFloating
		{
			get { return (bool)GetValue(IsFloatingProperty); }
			set { SetValue(IsFloatingProperty, value); }
		}

		public bool IsFloatingOnly
		{
			get { return (bool)GetValue(IsFloatingOnlyProperty); }
			set { SetValue(IsFloatingOnlyProperty, value); }
		}

		/// <summary>The group the pane is a tab of, or null.</summary>
		public RadPaneGroup PaneGroup { get; internal set; }

		/// <summary>Takes the pane out of its group.</summary>
		public void RemoveFromParent()
		{
			var group = PaneGroup;
			if (group != null)
				group.Items.Remove(this);
		}

		private static void OnIsHiddenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var pane = (RadPane)d;
			var hidden = (bool)e.NewValue;
			pane.Visibility = hidden ? Visibility.Collapsed : Visibility.Visible;
			var group = pane.PaneGroup;
			if (group == null)
				return;
			if (hidden && pane.IsSelected)
			{
				var next = group.Items.OfType<RadPane>().FirstOrDefault(p => !p.IsHidden);
				group.SelectedItem = next;
			}
			else if (!hidden && group.SelectedItem == null)
				group.SelectedItem = pane;
		}
	}
}

namespace Telerik.Windows.Controls.Docking
{
	public enum DockState
	{
		DockedLeft,
		DockedRight,
		DockedTop,
		DockedBottom
	}

	/// <summary>The window a floating pane would stand in; panes do not float in this stand-in.</summary>
	public class ToolWindow : Window
	{
	}

	internal static class FactoryExtensions
	{
		public static FrameworkElementFactory WithValue(this FrameworkElementFactory factory, DependencyProperty property, object value)
		{
			factory.SetValue(property, value);
			return factory;
		}
	}
}
