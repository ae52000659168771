// Stand-in for System.WindowsRuntimeSystemExtensions (System.Runtime.WindowsRuntime), which awaits a Windows
// Runtime operation; kept with the Windows stand-in whose operations it awaits.
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Windows.Foundation;

namespace System
{
    public static class WindowsRuntimeSystemExtensions
    {
        public static Task<TResult> AsTask<TResult>(this IAsyncOperation<TResult> source)
        {
            return ((AsyncOperation<TResult>)source).Task;
        }

        public static TaskAwaiter<TResult> GetAwaiter<TResult>(this IAsyncOperation<TResult> source)
        {
            return source.AsTask().GetAwaiter();
        }
    }
}
