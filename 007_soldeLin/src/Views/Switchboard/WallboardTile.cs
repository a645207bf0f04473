/*
 * Templated display control with Text and Annotation string properties, both defaulting to empty.
 * Its template comes from the default style keyed on the type.
 */
using System.Windows;
using System.Windows.Controls;

namespace _soldeLin.Views.Switchboard
{
    public class WallboardTile : Control
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text",
                typeof(string), typeof(WallboardTile),
                new FrameworkPropertyMetadata(""));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly DependencyProperty AnnotationProperty =
            DependencyProperty.Register("Annotation",
                typeof(string), typeof(WallboardTile),
                new FrameworkPropertyMetadata(""));

        public string Annotation
        {
            get { return (string)GetValue(AnnotationProperty); }
            set { SetValue(AnnotationProperty, value); }
        }

        static WallboardTile()
        {
            // Points the default style lookup at WallboardTile, so the theme style for this type
            // supplies the template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(WallboardTile), new FrameworkPropertyMetadata(typeof(WallboardTile)));
        }
    }
}
