namespace _soldeLin.ViewModel.Queue
{
    /// <summary>
    /// Column widths of a queue's active calls grid, stored with the queue panel layout.
    /// </summary>
    public interface IQueueActiveCallsLayout
    {
        double OtherPartyNumber { get; set; }
        double StateString { get; set; }
        double ElapsedTime { get; set; }
    }
}
