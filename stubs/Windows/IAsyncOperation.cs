// Stand-in for Windows.Foundation.IAsyncOperation<TResult> of the Windows Runtime (not served by any registry).
namespace Windows.Foundation
{
    public interface IAsyncOperation<TResult>
    {
    }
}
