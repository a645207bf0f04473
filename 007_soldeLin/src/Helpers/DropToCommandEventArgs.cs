namespace _soldeLin.Helpers
{
    /// <summary>
    /// Parameter of a drop command: what was dragged (Source) and the item it was dropped on
    /// (Destination).
    /// </summary>
    public class DropToCommandEventArgs
    {
        public DropToCommandEventArgs(object source, object destination)
        {
            Source = source;
            Destination = destination;
        }

        public object Source { get; private set; }

        public object Destination { get; private set; }
    }
}
