/*
 * Groups transactions, saving and repositories around one IDbContext. BeginTransactionAsync opens
 * a transaction through the context's Database property and hands it back wrapped in
 * SqlTransaction, while SaveChangesAsync forwards to the context. Repositories from Repository
 * share this same context, so their changes are written by this unit's SaveChangesAsync.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

namespace ZalneBex.Core.SqlData;

public class SqlUnitOfWork : IUnitOfWork
{
    private IDbContext _dbContext;
    
    public SqlUnitOfWork(IDbContext dbContext)
    {
        if (dbContext == null)
        {
            throw new ArgumentNullException(nameof(dbContext));
        }
        
        _dbContext = dbContext;
    }

    public async Task<ITransaction> BeginTransactionAsync(CancellationToken cancellationToken = default)
    {
        var transaction = await _dbContext.Database.BeginTransactionAsync(cancellationToken);
        return new SqlTransaction(transaction);
    }
    
    public Task<int> SaveChangesAsync(CancellationToken cancellationToken = default)
        => _dbContext.SaveChangesAsync(cancellationToken);

    /// <summary>
    /// A repository of the entity type on this unit's context.
    /// </summary>
    public IRepository<TEntity> Repository<TEntity>() where TEntity : class, IEntity
        => new ContextRepository<TEntity>(_dbContext);

    /// <summary>
    /// A private subclass with no members of its own, through which Repository builds a
    /// SqlRepository over this context; each call to Repository makes a new one.
    /// </summary>
    private sealed class ContextRepository<TEntity>(IDbContext dbContext) : SqlRepository<TEntity>(dbContext)
        where TEntity : class, IEntity;
}
