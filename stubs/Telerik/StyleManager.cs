// Stand-in for the third-party WPF control library that can't be had here: the theme registry.
// The stand-in draws every control in the plain system look, so a theme is only recorded.
using System.Windows;

namespace Telerik.Windows.Controls
{
	public class Theme
	{
	}

	public static class StyleManager
	{
		public static readonly DependencyProperty ThemeProperty =
			DependencyProperty.RegisterAttached("Theme", typeof(Theme), typeof(StyleManager), new PropertyMetadata(null));

		public static Theme ApplicationTheme { get; set; }

		public static Theme GetTheme(DependencyObject element)
		{
			return (Theme)element.GetValue(ThemeProperty);
		}

		public static void SetTheme(DependencyObject element, Theme value)
		{
			element.SetValue(ThemeProperty, value);
		}
	}
}
