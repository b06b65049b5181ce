using System;
using System.Threading;
using System.Threading.Tasks;

namespace SnagitCommonDotNet.Utilities.Wrappers
{
    /// <summary>
    /// Task delays that tests can replace.
    /// </summary>
    public interface ITask
    {
        Task Delay(TimeSpan delay);
        Task Delay(TimeSpan delay, CancellationToken cancellationToken);
        Task<Task> WhenAny(params Task[] tasks);
    }
}
