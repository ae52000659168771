/*
 * Layers the generic data service contracts. The link-level service lists all items; the
 * entity-level one adds entity reads, prepared add and update, and removal; the id variants add
 * lookups and deletion by integer id, and require IIdEntity for entity reads by id. Domain
 * services combine these layers through IDbIdDomainService<TEntity, TDomainLink>.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using ZalneBex.Core;

namespace NormeLin.Services.DataBase;

public interface IDbDomainService<TDomainLink> : IDbDomainService
    where TDomainLink : class, IDomainLink
{
    public Task<Result<IReadOnlyList<TDomainLink>>> GetAll(CancellationToken cancellationToken = default);
}

public interface IDbDomainService<TEntity, TDomainLink> : IDbDomainService<TDomainLink>
    where TEntity : class, IEntity
    where TDomainLink : class, IDomainLink
{
    public Task<IReadOnlyList<TEntity>> GetAllAsEntityList(bool tracked = false, CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes bare entities, such as those that the Prepare…ForAdd and Prepare…ForUpdate methods of
    /// the domain services return wrapped in PreparedEntity.
    /// </summary>
    public Task AddPrepared(IEnumerable<TEntity> entities, CancellationToken cancellationToken = default);
    public Task UpdatePrepared(IEnumerable<TEntity> entities, CancellationToken cancellationToken = default);

    /// <summary>
    /// saveChanges defaults to true, so a caller has to pass false explicitly to defer saving; the
    /// result is an int count.
    /// </summary>
    public Task<int> Remove(IEnumerable<TEntity> entities, bool saveChanges = true, CancellationToken cancellationToken = default);
}

public interface IDbIdDomainService<TDomainLink> : IDbIdDomainService, IDbDomainService<TDomainLink>
    where TDomainLink : class, IDomainLink
{
    public Task<Result<TDomainLink>> GetById(int id, CancellationToken cancellationToken = default);
    public Task<Result<IReadOnlyList<TDomainLink>>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default);

    public Task<Result<int>> DeleteByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default);
}

public interface IDbIdDomainService<TEntity, TDomainLink> : IDbIdDomainService<TDomainLink>, IDbDomainService<TEntity, TDomainLink>
    where TEntity : class, IIdEntity
    where TDomainLink : class, IDomainLink
{
    public Task<IReadOnlyList<TEntity>> GetByIdsAsEntityList(IEnumerable<int> ids, bool tracked = false, CancellationToken cancellationToken = default);
}
