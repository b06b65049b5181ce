/*
 * Exposes Task.Delay and Task.WhenAny through ITask so that timing-dependent code can be given a
 * substitute.
 */
using System.Threading.Tasks;
using System.Threading;
using System;

namespace SnagitCommonDotNet.Utilities.Wrappers
{
    public class TaskService : ITask
    {
        public async Task Delay(TimeSpan delay)
        {
            await Task.Delay(delay);
        }

        public async Task Delay(TimeSpan delay, CancellationToken cancellationToken)
        {
            // A token that is cancelled before the delay ends surfaces as a TaskCanceledException
            // when this call is awaited.
            await Task.Delay(delay, cancellationToken);
        }

        public async Task<Task> WhenAny(params Task[] tasks)
        {
            // The result is the first task to finish; awaiting this call does not rethrow that
            // task's exception, so callers must inspect it themselves.
            return await Task.WhenAny(tasks);
        }
    }
}
