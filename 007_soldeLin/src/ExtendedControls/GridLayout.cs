/*
 * Lays out grid children with an even gap between them. Half of ChildMargin goes on each child
 * side that faces another cell, and sides on the grid's outer edge get no margin. The margins are
 * computed once, when the grid raises Loaded, from the children's row and column attached
 * properties at that moment.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace _soldeLin.ExtendedControls
{
    internal class GridLayout : Grid
    {
        public GridLayout()
        {
            Loaded += GridLayout_Loaded;
        }

        void GridLayout_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            UpdateChildMargins();
        }

        public static readonly DependencyProperty ChildMarginProperty =
            DependencyProperty.Register("ChildMargin", typeof(Thickness), typeof(GridLayout), new PropertyMetadata(new Thickness(0)));
        public Thickness ChildMargin
        {
            get
            {
                return (Thickness)GetValue(ChildMarginProperty);
            }
            set
            {
                SetValue(ChildMarginProperty, value);
            }
        }

        void UpdateChildMargins()
        {
            var children = Children.OfType<FrameworkElement>().ToList();
            if (children.Count == 0) return;
            // The outer edges come from the children's extents, not from the row and column
            // definitions. With ChildMargin 10 and four children in a 2 by 2 layout, maxColumn and
            // maxRow are both 2. The top-left child gets margin 0,0,5,5 and the bottom-right child
            // gets 5,5,0,0, which leaves 10 between neighbours.
            var maxColumn = children.Max(x => Grid.GetColumn(x) + Grid.GetColumnSpan(x));
            var maxRow = children.Max(x => Grid.GetRow(x) + Grid.GetRowSpan(x));
            foreach (var child in children)
            {
                var row = Grid.GetRow(child);
                var rowSpan = Grid.GetRowSpan(child);
                var column = Grid.GetColumn(child);
                var columnSpan = Grid.GetColumnSpan(child);

                child.Margin = new Thickness(
                    column > 0 ? ChildMargin.Left / 2 : 0,
                    row > 0 ? ChildMargin.Top / 2 : 0,
                    column + columnSpan < maxColumn ? ChildMargin.Right / 2 : 0,
                    row + rowSpan < maxRow ? ChildMargin.Bottom / 2 : 0);
            }

        }
    }
}
