using Microsoft.EntityFrameworkCore;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using ZalneBex.Core;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvavel.Stock.Services.DataBase;

/// <summary>
/// Narrows the base contract to one domain link type, so the HTTP layer can read links without
/// knowing the entity type behind them.
/// </summary>
public interface IDbDomainService<TDomainLink> : IDbDomainService
    where TDomainLink : class, IDomainLink
{
    /// <summary>
    /// Gets all entities, optimized for domain link (HttpService)
    /// Uses default Expression for Select, since it can be overwritten if needed
    /// </summary>
    Task<Result<IReadOnlyList<TDomainLink>>> GetAll(CancellationToken cancellationToken = default);
}

/// <summary>
/// Pairs the entity with its link type. Members here work on entities, while the inherited GetAll
/// returns links, so callers pick the shape they need.
/// </summary>
public interface IDbDomainService<TEntity, TDomainLink> : IDbDomainService<TDomainLink>
    where TEntity : class, IEntity
    where TDomainLink : class, IDomainLink
{
    /// <summary>
    /// Gets all entities as entity list
    /// </summary>
    Task<IReadOnlyList<TEntity>> GetAllAsEntityList(bool tracked = false, CancellationToken cancellationToken = default);

    /// <summary>
    /// Adds entities to the database, if the entity has id referring to a default value entity gets added
    /// Allows the entities parameter to be null (in case there are no entities to add)
    /// </summary>
    Task AddPrepared(IEnumerable<TEntity> entities, CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates entities in the database, if the entity has id referring to a default value entity does not get updated
    /// Allows the entities parameter to be null (in case there are no entities to update)
    /// </summary>
    Task UpdatePrepared(IEnumerable<TEntity> entities, CancellationToken cancellationToken = default);

    /// <summary>
    /// Asynchronously removes a collection of entities from the database.
    /// Allows the entities parameter to be null (in case there are no entities to remove),
    /// Attach entities to DbSet, so the caller does not need to track
    /// </summary>
    /// <param name="entities">Untracked entities. This method attaches them.</param>
    /// <param name="saveChanges"><c>false</c> if you want to batch multiple <see cref="Remove"/> calls.</param>
    Task<int> Remove(/* untracked entities */ IEnumerable<TEntity> entities, bool saveChanges = true, CancellationToken cancellationToken = default);
}
