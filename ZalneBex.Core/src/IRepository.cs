/*
 * Generic repository contract for IEntity classes: queries filtered and ordered through expression
 * trees, existence checks, and async add, remove and update for a single entity or a collection.
 */
using System.Linq.Expressions;

namespace ZalneBex.Core
{
    public interface IRepository<T> : IRepository where T : class, IEntity
    {
        /// <summary>
        /// orderBy takes the query and returns it ordered; inludeProperties is a plain string, so
        /// include paths are named rather than typed.
        /// </summary>
        Task<IReadOnlyList<T>> GetAll(
            bool tracked = false, Expression<Func<T, bool>>? filter = null,
            Func<IQueryable<T>, IOrderedQueryable<T>>? orderBy = null,
            string? inludeProperties = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// The result is nullable, so callers must handle a missing match.
        /// </summary>
        Task<T?> Get(
            bool tracked = false, Expression<Func<T, bool>>? filter = null,
            string? inludeProperties = null, CancellationToken cancellationToken = default);

        Task Add(T entity, CancellationToken cancellationToken = default);
        Task Add(IEnumerable<T> entities, CancellationToken cancellationToken = default);
        Task Remove(T entity, CancellationToken cancellationToken = default);
        Task Remove(IEnumerable<T> entities, CancellationToken cancellationToken = default);
        Task<bool> Any(Expression<Func<T, bool>> filter, CancellationToken cancellationToken = default);
        Task Update(T entity, CancellationToken cancellationToken = default);
        Task Update(IEnumerable<T> entities, CancellationToken cancellationToken = default);
    }
}
