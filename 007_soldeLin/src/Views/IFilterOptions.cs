namespace _soldeLin.Views
{
    /// <summary>
    /// Filter settings for the active calls view.
    /// </summary>
    public interface IFilterOptions
    {         
        /// <summary>
        /// This value can consists several flag values of <see cref="FilterHelpers.ActiveCallsFilterSetting"/> enum.
        /// Filter view elements based on this value.
        /// </summary>
        int Filter { get; set; }

        /// <summary>
        /// Notifies view that filter options have changed.
        /// </summary>
        void NotifyFilterChanged();
    }
}
