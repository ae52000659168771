/*
 * Hands out repositories per entity type, saves pending changes returning an int, and opens
 * transactions.
 */
namespace ZalneBex.Core
{
    public interface IUnitOfWork
    {
        IRepository<TEntity> Repository<TEntity>() where TEntity : class, IEntity;
        Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
        Task<ITransaction> BeginTransactionAsync(CancellationToken cancellationToken = default);
    }
}
