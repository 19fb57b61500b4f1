// Replacement for the vendor's payment engine: its task helper.
using System;
using System.Threading.Tasks;

namespace MelveDex.Engine.Domain
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Waits for the task at most the given time; throws TimeoutException when it is not done
        /// by then.
        /// </summary>
        public static Task<T> TimeoutAfter<T>(this Task<T> task, int milliseconds)
        {
            return task.WaitAsync(TimeSpan.FromMilliseconds(milliseconds));
        }
    }
}
