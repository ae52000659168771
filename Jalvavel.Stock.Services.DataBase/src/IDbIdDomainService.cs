using GarteVia.Core.Messaging;
using ZalneBex.Core;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvavel.Stock.Services.DataBase;

/// <summary>
/// Adds id-based reads and deletes on links. The ids are plain ints, so entities served through
/// this contract are addressed by a single integer key.
/// </summary>
public interface IDbIdDomainService<TDomainLink> : IDbIdDomainService, IDbDomainService<TDomainLink>
    where TDomainLink : class, IDomainLink
{
    /// <summary>
    /// Gets an entity of type TEntity by its id, optimized for domain link (HttpService)
    /// Uses default Expression for Select, since it can be overwritten if needed
    /// </summary>
    Task<Result<TDomainLink>> GetById(int id, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets entities of type TEntity by its ids, optimized for domain link (HttpService)
    /// Uses default Expression for Select, since it can be overwritten if needed
    /// </summary>
    Task<Result<IReadOnlyList<TDomainLink>>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes entities by their ids
    /// </summary>
    /// <param name="ids">A collection of entity ids to delete.</param>
    /// <returns>A <see cref="Task{Result}"/> that represents the asynchronous deletion operation. The task result contains the number of entities deleted.</returns>
    Task<Result<int>> DeleteByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default);
}

/// <summary>
/// Brings together the id-based link contract and the entity contract for one entity type
/// constrained to IIdEntity, so one implementation serves both shapes.
/// </summary>
public interface IDbIdDomainService<TEntity, TDomainLink> : IDbIdDomainService<TDomainLink>, IDbDomainService<TEntity, TDomainLink>
    where TEntity : class, IIdEntity
    where TDomainLink : class, IDomainLink
{
    /// <summary>
    /// Gets entities of type TEntity by its ids as entity list
    /// Method cannot be used for entity-business orchestration,
    /// since it requires domain-to-entity mapping, also used for entity not found
    /// </summary>
    Task<IReadOnlyList<TEntity>> GetByIdsAsEntityList(IEnumerable<int> ids, bool tracked = false, CancellationToken cancellationToken = default);
}
