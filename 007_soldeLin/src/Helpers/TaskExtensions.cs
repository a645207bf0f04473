using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace _soldeLin.Helpers
{
    public static class TaskExtensions
    {
        /// <summary>
        /// One task per input task, completing in the order the input tasks finish: the first
        /// gives the task that finished first, and so on. Lets a caller take the first download
        /// that succeeds among several.
        /// </summary>
        public static Task<Task<T>>[] Interleaved<T>(this IEnumerable<Task<T>> tasks)
        {
            var inputTasks = tasks.ToList();
            var results = inputTasks.Select(t => new TaskCompletionSource<Task<T>>()).ToArray();
            int next = -1;
            foreach (var task in inputTasks)
            {
                task.ContinueWith(done => results[Interlocked.Increment(ref next)].TrySetResult(done),
                    CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
            }
            return results.Select(r => r.Task).ToArray();
        }
    }
}
