/*
 * Spaces the children of a stack panel evenly. Each child gets half of ChildMargin on the sides
 * that face a neighbour along the stacking direction, and zero on the outer ends and on both
 * cross-axis sides. Margins are recomputed after every layout pass and whenever ChildMargin is set
 * through the CLR property, so added or removed children get the right values.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace _soldeLin.ExtendedControls
{
    public class StackPanelLayout : StackPanel
    {
        public static readonly DependencyProperty ChildMarginProperty =
            DependencyProperty.Register("ChildMargin", typeof(Thickness), typeof(StackPanelLayout), new PropertyMetadata(new Thickness(0)));
        public Thickness ChildMargin
        {
            get
            {
                return (Thickness)GetValue(ChildMarginProperty);
            }
            set
            {
                SetValue(ChildMarginProperty, value);
                UpdateChildMargins();
            }
        }

        public StackPanelLayout()
        {
            LayoutUpdated += StackPanelLayout_LayoutUpdated;
        }

        void StackPanelLayout_LayoutUpdated(object sender, object e)
        {
            UpdateChildMargins();
        }

        private void UpdateChildMargins()
        {
            var children = Children.OfType<FrameworkElement>().ToList();

            if (children.Count == 0) return;
            // Only the index along the stacking axis can reach a nonzero last value. The
            // cross-axis last index is 0, so that axis never gets a margin. In a vertical stack of
            // three children with ChildMargin 8, the children get Top/Bottom of 0/4, 4/4 and 4/0.
            var lastHorizontalIndex = Orientation == Orientation.Horizontal ? children.Count - 1 : 0;
            var lastVerticalIndex = Orientation == Orientation.Vertical ? children.Count - 1 : 0;
            foreach (var child in children)
            {
                var index = children.IndexOf(child);
                // In a horizontal stack the position goes into horizontalIndex, which drives Left
                // and Right. In a vertical stack it goes into verticalIndex, which drives Top
                // and Bottom.
                var verticalIndex = Orientation == Orientation.Horizontal ? 0 : index;
                var horizontalIndex = Orientation == Orientation.Vertical ? 0 : index;

                child.Margin = new Thickness(
                    horizontalIndex > 0 ? ChildMargin.Left / 2 : 0,
                    verticalIndex > 0 ? ChildMargin.Top / 2 : 0,
                    horizontalIndex < lastHorizontalIndex ? ChildMargin.Right / 2 : 0,
                    verticalIndex < lastVerticalIndex ? ChildMargin.Bottom / 2 : 0);
            }

        }
    }
}
