/*
 * Pairs a queue placeholder with a placeholder set as a plain data carrier.
 */
using _soldeLin.ViewModel.Queue;

namespace _soldeLin.Model.QueueCalls
{
    internal class QueueDragObject
    {
        public QueuePlaceholder Queue { get; set; }
        public QueuePlaceholderSet QueueCollection { get; set; } 
         
    }
}
