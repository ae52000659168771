/*
 * Transaction handle that is committed or rolled back asynchronously and disposed synchronously or
 * asynchronously.
 */
namespace ZalneBex.Core
{
    public interface ITransaction : IDisposable, IAsyncDisposable
    {
        Task CommitAsync(CancellationToken cancellationToken = default);
        Task RollbackAsync(CancellationToken cancellationToken = default);
    }
}
