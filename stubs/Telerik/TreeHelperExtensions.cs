// Stand-in for the third-party WPF control library that can't be had here: extension methods
// that walk the visual tree up (ParentOfType, GetVisualParent) and down (ChildrenOfType).
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
	public static class TreeHelperExtensions
	{
		/// <summary>The nearest ancestor of type T, starting above the element; null if none.</summary>
		public static T ParentOfType<T>(this DependencyObject element) where T : DependencyObject
		{
			if (element == null)
				return null;
			for (var parent = GetParent(element); parent != null; parent = GetParent(parent))
			{
				var match = parent as T;
				if (match != null)
					return match;
			}
			return null;
		}

		/// <summary>The nearest visual ancestor of type T; null if none.</summary>
		public static T GetVisualParent<T>(this DependencyObject element) where T : DependencyObject
		{
			return ParentOfType<T>(element);
		}

		/// <summary>Every visual descendant of type T, depth first.</summary>
		public static IEnumerable<T> ChildrenOfType<T>(this DependencyObject element) where T : DependencyObject
		{
			if (element == null || !(element is Visual || element is System.Windows.Media.Media3D.Visual3D))
				yield break;
			int count = VisualTreeHelper.GetChildrenCount(element);
			for (int i = 0; i < count; i++)
			{
				var child = VisualTreeHelper.GetChild(element, i);
				var match = child as T;
				if (match != null)
					yield return match;
				foreach (var descendant in ChildrenOfType<T>(child))
					yield return descendant;
			}
		}

		// Visual parent first; elements outside a visual tree (popup roots, content elements)
		// continue through their logical parent.
		internal static DependencyObject GetParent(DependencyObject element)
		{
			if (element is Visual || element is System.Windows.Media.Media3D.Visual3D)
			{
				var parent = VisualTreeHelper.GetParent(element);
				if (parent != null)
					return parent;
			}
			var fe = element as FrameworkElement;
			if (fe != null)
				return fe.Parent ?? fe.TemplatedParent;
			var fce = element as FrameworkContentElement;
			if (fce != null)
				return fce.Parent;
			return null;
		}
	}
}
