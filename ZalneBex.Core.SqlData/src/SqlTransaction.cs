/*
 * Puts an Entity Framework Core database transaction behind the ITransaction interface; commit,
 * rollback and both kinds of disposal pass straight to the wrapped transaction, along with the
 * caller's cancellation token.
 */
using Microsoft.EntityFrameworkCore.Storage;

namespace ZalneBex.Core.SqlData;

public sealed class SqlTransaction : ITransaction
{
    
    private readonly IDbContextTransaction _transaction;

    public SqlTransaction(IDbContextTransaction transaction)
    {
        // A null transaction is refused at once rather than on first use.
        _transaction = transaction ?? throw new ArgumentNullException(nameof(transaction));
    }
    
    public Task CommitAsync(CancellationToken cancellationToken = default)
        => _transaction.CommitAsync(cancellationToken);
    
    public Task RollbackAsync(CancellationToken cancellationToken = default)
        => _transaction.RollbackAsync(cancellationToken);

    public void Dispose()
        => _transaction.Dispose();

    public ValueTask DisposeAsync()
        => _transaction.DisposeAsync();
}
