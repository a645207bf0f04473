/*
 * Lets a caller stop waiting on a task by racing it against a delay that is tied to a cancellation
 * token. Both overloads behave the same way. The raced task is never cancelled and keeps running
 * after the caller gives up.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MyPhoneClientChannelNet.Implementation
{
    internal static class TaskCancellationExtension
    {
        public static async Task WithCancellationAndTimeout(this Task task, TimeSpan delay, CancellationToken cancellationToken)
        {
            var timeout = Task.Delay(delay, cancellationToken);
            // Timeout and token cancellation both surface as OperationCanceledException, never
            // TimeoutException, because a cancelled delay also completes first.
            if (task != await Task.WhenAny(task, timeout).ConfigureAwait(false))
                throw new OperationCanceledException(cancellationToken);
            // The task has already finished, so awaiting it only rethrows any exception it faulted
            // with.
            await task;
        }

        public static async Task<T> WithCancellationAndTimeout<T>(this Task<T> task, TimeSpan delay, CancellationToken cancellationToken)
        {
            var timeout = Task.Delay(delay, cancellationToken);
            if (task != await Task.WhenAny(task, timeout).ConfigureAwait(false))
                throw new OperationCanceledException(cancellationToken);
            return await task.ConfigureAwait(false);
        }
    }
}
