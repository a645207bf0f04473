using System.Windows.Controls;

namespace _soldeLin.Helpers
{
    /// <summary>
    /// When a list that loads page by page should fetch its next page.
    /// </summary>
    public static class ScrollHelper
    {
        /// <summary>
        /// Rows left below the visible part when the next page is asked for.
        /// </summary>
        private const double RowsAhead = 5;

        /// <summary>
        /// True when the list was scrolled down (or its content changed) and the end of its
        /// content is within a few rows of the visible part.
        /// </summary>
        public static bool ShouldLoadMore(ScrollChangedEventArgs e)
        {
            if (e.VerticalChange < 0 || e.ExtentHeight <= 0)
            {
                return false;
            }
            return e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight - RowsAhead;
        }
    }
}
