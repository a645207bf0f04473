using System.Diagnostics;

namespace _soldeLin
{
    /// <summary>
    /// Class EventManager.
    /// </summary>
    public class EventManager
    {
        /// <summary>
        /// Created eagerly by the static initializer, so Instance is never null.
        /// </summary>
        private static readonly EventManager _instance = new EventManager();

        private EventManager()
        {
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static EventManager Instance
        {
            get
            {
                return _instance;
            }
        }
        /// <summary>
        /// Writes the log.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="type">The type.</param>
        internal void WriteLog(string message, EventLogEntryType type)
        {
        }
        /// <summary>
        /// Writes to output.
        /// </summary>
        /// <param name="message">The message.</param>
        internal void WriteToOutput(string message)
        {
        }
    }
}
