namespace _soldeLin.ViewModel
{
    /// <summary>
    /// Represents API of IBusyIndicator.
    /// Encapsulates:
    /// * IsIndeterminate - value that returns is progress bar must be indeterminate or not
    /// * ProgressValue - specifies value shown via ProgressBar in indeterminate mode
    /// * Message - message that shown when IBusyIndicator activated
    /// </summary>
    public interface IBusyIndicator
    {
        /// <summary>
        /// While IsIndeterminate is true, ProgressValue is not shown.
        /// </summary>
        bool IsIndeterminate { get; set; }
        double ProgressValue { get; set; }
        string Message { get; set; }
    }
}
