// Stand-in for the third-party WPF control library that can't be had here: the drag-and-drop
// manager. An element with AllowDrag set starts a drag once the pointer moves past the system drag
// distance with the left button down; DragInitialize handlers supply the data. Drop, DragOver and
// GiveFeedback handlers receive the system drag-and-drop events in the library's argument types.
// The drag visual a DragInitialize handler supplies follows the pointer during the drag.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Telerik.Windows.DragDrop
{
	public delegate void DragEventHandler(object sender, DragEventArgs e);

	public delegate void DragInitializeEventHandler(object sender, DragInitializeEventArgs e);

	public delegate void GiveFeedbackEventHandler(object sender, GiveFeedbackEventArgs e);

	public class DragEventArgs : EventArgs
	{
		private readonly System.Windows.DragEventArgs inner;

		internal DragEventArgs(System.Windows.DragEventArgs inner)
		{
			this.inner = inner;
		}

		public IDataObject Data { get { return inner.Data; } }

		public DragDropEffects AllowedEffects { get { return inner.AllowedEffects; } }

		public DragDropEffects Effects
		{
			get { return inner.Effects; }
			set { inner.Effects = value; }
		}

		public bool Handled
		{
			get { return inner.Handled; }
			set { inner.Handled = value; }
		}

		public object OriginalSource { get { return inner.OriginalSource; } }
	}

	public class GiveFeedbackEventArgs : EventArgs
	{
		private readonly System.Windows.GiveFeedbackEventArgs inner;

		internal GiveFeedbackEventArgs(System.Windows.GiveFeedbackEventArgs inner)
		{
			this.inner = inner;
		}

		public DragDropEffects Effects { get { return inner.Effects; } }

		public bool Handled
		{
			get { return inner.Handled; }
			set { inner.Handled = value; }
		}

		/// <summary>Shows the given cursor for the rest of this feedback step.</summary>
		public void SetCursor(Cursor cursor)
		{
			inner.UseDefaultCursors = false;
			Mouse.SetCursor(cursor);
			inner.Handled = true;
		}
	}

	public class DragInitializeEventArgs : RoutedEventArgs
	{
		internal DragInitializeEventArgs(RoutedEvent routedEvent, object source)
			: base(routedEvent, source)
		{
			AllowedEffects = DragDropEffects.All;
		}

		/// <summary>What is dragged; the drag starts only when a handler sets it.</summary>
		public object Data { get; set; }

		/// <summary>What is shown under the pointer while dragging: an element, or data shown as content.</summary>
		public object DragVisual { get; set; }

		public DragDropEffects AllowedEffects { get; set; }

		/// <summary>Set to true to start no drag.</summary>
		public bool Cancel { get; set; }

		protected override void InvokeEventHandler(Delegate genericHandler, object genericTarget)
		{
			((DragInitializeEventHandler)genericHandler)(genericTarget, this);
		}
	}

	public static class DragDropManager
	{
		public static readonly DependencyProperty AllowDragProperty =
			DependencyProperty.RegisterAttached("AllowDrag", typeof(bool), typeof(DragDropManager), new PropertyMetadata(false, OnAllowDragChanged));

		public static readonly RoutedEvent DragInitializeEvent =
			EventManager.RegisterRoutedEvent("DragInitialize", RoutingStrategy.Bubble, typeof(DragInitializeEventHandler), typeof(DragDropManager));

		private static readonly DependencyProperty DragStartProperty =
			DependencyProperty.RegisterAttached("DragStart", typeof(Point?), typeof(DragDropManager), new PropertyMetadata(null));

		// The system handler registered for each (element, event, handler), so a remove finds it
		// again; handlers are compared by value, so an equal new delegate removes the one added.
		private static readonly ConditionalWeakTable<DependencyObject, Dictionary<Tuple<RoutedEvent, Delegate>, Delegate>> wrappers =
			new ConditionalWeakTable<DependencyObject, Dictionary<Tuple<RoutedEvent, Delegate>, Delegate>>();

		public static bool GetAllowDrag(DependencyObject element)
		{
			return (bool)element.GetValue(AllowDragProperty);
		}

		public static void SetAllowDrag(DependencyObject element, bool value)
		{
			element.SetValue(AllowDragProperty, value);
		}

		public static void AddDragInitializeHandler(DependencyObject element, DragInitializeEventHandler handler)
		{
			var input = element as UIElement;
			if (input != null)
				input.AddHandler(DragInitializeEvent, handler);
		}

		public static void RemoveDragInitializeHandler(DependencyObject element, DragInitializeEventHandler handler)
		{
			var input = element as UIElement;
			if (input != null)
				input.RemoveHandler(DragInitializeEvent, handler);
		}

		public static void AddDropHandler(DependencyObject element, DragEventHandler handler)
		{
			AddDragHandler(element, handler, System.Windows.DragDrop.DropEvent);
		}

		public static void RemoveDropHandler(DependencyObject element, DragEventHandler handler)
		{
			RemoveHandler(element, handler, System.Windows.DragDrop.DropEvent);
		}

		public static void AddDragOverHandler(DependencyObject element, DragEventHandler handler)
		{
			AddDragHandler(element, handler, System.Windows.DragDrop.DragOverEvent);
		}

		public static void RemoveDragOverHandler(DependencyObject element, DragEventHandler handler)
		{
			RemoveHandler(element, handler, System.Windows.DragDrop.DragOverEvent);
		}

		public static void AddGiveFeedbackHandler(DependencyObject element, GiveFeedbackEventHandler handler)
		{
			var input = element as UIElement;
			if (input == null || handler == null)
				return;
			System.Windows.GiveFeedbackEventHandler wrapper = (s, e) => handler(s, new GiveFeedbackEventArgs(e));
			if (Remember(element, System.Windows.DragDrop.GiveFeedbackEvent, handler, wrapper))
				input.AddHandler(System.Windows.DragDrop.GiveFeedbackEvent, wrapper);
		}

		public static void RemoveGiveFeedbackHandler(DependencyObject element, GiveFeedbackEventHandler handler)
		{
			RemoveHandler(element, handler, System.Windows.DragDrop.GiveFeedbackEvent);
		}

		private static void AddDragHandler(DependencyObject element, DragEventHandler handler, RoutedEvent systemEvent)
		{
			var input = element as UIElement;
			if (input == null || handler == null)
				return;
			System.Windows.DragEventHandler wrapper = (s, e) => handler(s, new DragEventArgs(e));
			if (Remember(element, systemEvent, handler, wrapper))
			{
				input.AllowDrop = true;
				input.AddHandler(systemEvent, wrapper);
			}
		}

		private static bool Remember(DependencyObject element, RoutedEvent systemEvent, Delegate handler, Delegate wrapper)
		{
			var map = wrappers.GetOrCreateValue(element);
			var key = Tuple.Create(systemEvent, handler);
			if (map.ContainsKey(key))
				return false;
			map[key] = wrapper;
			return true;
		}

		private static void RemoveHandler(DependencyObject element, Delegate handler, RoutedEvent systemEvent)
		{
			var input = element as UIElement;
			Dictionary<Tuple<RoutedEvent, Delegate>, Delegate> map;
			Delegate wrapper;
			if (input == null || handler == null || !wrappers.TryGetValue(element, out map))
				return;
			var key = Tuple.Create(systemEvent, handler);
			if (map.TryGetValue(key, out wrapper))
			{
				map.Remove(key);
				input.RemoveHandler(systemEvent, wrapper);
			}
		}

		private static void OnAllowDragChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var element = d as UIElement;
			if (element == null)
				return;
			element.PreviewMouseLeftButtonDown -= OnPreviewMouseLeftButtonDown;
			element.PreviewMouseMove -= OnPreviewMouseMove;
			element.PreviewMouseLeftButtonUp -= OnPreviewMouseLeftButtonUp;
			element.ClearValue(DragStartProperty);
			if ((bool)e.NewValue)
			{
				element.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
				element.PreviewMouseMove += OnPreviewMouseMove;
				element.PreviewMouseLeftButtonUp += OnPreviewMouseLeftButtonUp;
			}
		}

		private static void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			var element = (UIElement)sender;
			element.SetValue(DragStartProperty, e.GetPosition(element));
		}

		private static void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			((UIElement)sender).ClearValue(DragStartProperty);
		}

		private static void OnPreviewMouseMove(object sender, MouseEventArgs e)
		{
			var element = (UIElement)sender;
			var start = (Point?)element.GetValue(DragStartProperty);
			if (!start.HasValue)
				return;
			if (e.LeftButton != MouseButtonState.Pressed)
			{
				element.ClearValue(DragStartProperty);
				return;
			}
			var moved = e.GetPosition(element) - start.Value;
			if (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance && Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
				return;
			element.ClearValue(DragStartProperty);
			var args = new DragInitializeEventArgs(DragInitializeEvent, element);
			element.RaiseEvent(args);
			if (args.Cancel || args.Data == null)
				return;
			var visual = ShowDragVisual(args.DragVisual);
			System.Windows.GiveFeedbackEventHandler follow = (s, f) => MoveToCursor(visual);
			if (visual != null)
				element.GiveFeedback += follow;
			try
			{
				System.Windows.DragDrop.DoDragDrop(element, args.Data, args.AllowedEffects);
			}
			finally
			{
				if (visual != null)
				{
					element.GiveFeedback -= follow;
					visual.IsOpen = false;
				}
			}
		}

		// The drag visual rides in a popup that follows the pointer while the drag lasts.
		private static Popup ShowDragVisual(object dragVisual)
		{
			if (dragVisual == null)
				return null;
			var popup = new Popup
			{
				Child = dragVisual as UIElement ?? new ContentControl { Content = dragVisual },
				AllowsTransparency = true,
				IsHitTestVisible = false,
				Placement = PlacementMode.AbsolutePoint
			};
			MoveToCursor(popup);
			popup.IsOpen = true;
			return popup;
		}

		private static void MoveToCursor(Popup popup)
		{
			NativePoint point;
			if (GetCursorPos(out point))
			{
				// The visual sits at a fixed 12 past the pointer on each axis. The library's
				// DragInitializeEventArgs also has a DragVisualOffset that a handler can set to
				// move it, and this stub offers no such property.
				popup.HorizontalOffset = point.X + 12;
				popup.VerticalOffset = point.Y + 12;
			}
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct NativePoint
		{
			public int X;
			public int Y;
		}

		[DllImport("user32.dll")]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool GetCursorPos(out NativePoint point);
	}
}
