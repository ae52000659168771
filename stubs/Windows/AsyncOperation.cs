// Stand-in for the Windows Runtime's own implementation of an asynchronous operation: it holds the task that
// gives the result.
using System.Threading.Tasks;

namespace Windows.Foundation
{
    internal class AsyncOperation<TResult> : IAsyncOperation<TResult>
    {
        internal AsyncOperation(Task<TResult> task)
        {
            Task = task;
        }

        internal Task<TResult> Task { get; }
    }
}
