/*
 * Repository contract for entities with integer ids, adding single and batch key lookups; tracked
 * defaults to false as in the base queries.
 */
namespace ZalneBex.Core
{
    /// <summary>
    /// Интерфейс требует для хранения Int идентификатора 
    /// </summary>
    public interface IIdRepository<T> : IRepository<T> where T : class, IIdEntity
    {
        Task<T> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false);
        Task<IReadOnlyList<T>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false);
    }
}
