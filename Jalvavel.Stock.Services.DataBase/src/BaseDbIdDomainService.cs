/*
 * Adds integer-id reads and deletes to a base domain service whose repository holds id entities.
 * Single and batch reads load entities through a caller-supplied query or the repository, map them
 * to domain objects with AutoMapper, and can then run an expansion callback whose failure replaces
 * the success result. Deletion loads the matching entities untracked through the batch entity read
 * and passes them to the inherited Remove. Missing entities and failed expansions come back as
 * failed Results.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using ObvaTec.Errors;
using ZalneBex.Core;
using System.Linq.Expressions;

namespace Jalvavel.Stock.Services.DataBase;

public abstract class BaseDbIdDomainService<TRepository, TEntity, TDomainLink> :
    BaseDbDomainService<TRepository, TEntity, TDomainLink>,
    IDbIdDomainService<TEntity, TDomainLink>,
    IDbIdDomainService<TDomainLink>
    where TRepository : IIdRepository<TEntity>
    where TEntity : class, IIdEntity
    where TDomainLink : class, IDomainLink
{
    public BaseDbIdDomainService(TRepository repository, IMapper mapper, IUnitOfWork unitOfWork, IServiceProvider serviceProvider) : base(repository, mapper, unitOfWork, serviceProvider)
    {
    }

    #region GetById

    public virtual async Task<Result<TDomainLink>> GetById(int id, CancellationToken cancellationToken)
    {
        // Shortcut with no custom query and no expansion, so the read goes to the repository
        // untracked.
        return await GetById(id, null, null, cancellationToken: cancellationToken);
    }

    /// <summary>
    /// When getFunction is given it fully replaces the repository call and receives only the id, so
    /// tracked and cancellationToken have no effect on that path.
    /// </summary>
    public virtual async Task<Result<TDomainLink>> GetById(int id,
        Func<int, Task<TEntity?>>? getFunction,
        Func<TDomainLink, Task<Result>>? expandFunction,
        bool tracked = false, CancellationToken cancellationToken = default)
    {
        // Query for Entity
        var entity = getFunction is not null
            ? await getFunction(id)
            : await Repository.GetById(id, cancellationToken, tracked);

        if (entity is null)
        {
            // A null entity becomes an EntityNotFound failure that carries the requested id.
            return Result.Failure<TDomainLink>(BaseDbServiceError.EntityNotFound(id));
        }

        // Map to Domain
        var domainObject = Mapper.Map<TDomainLink>(entity);

        // Return result if no further expansion is needed
        if (expandFunction == null)
        {
            return Result.Success(domainObject);
        }

        // Expand Domain Object
        var expandResult = await expandFunction(domainObject);

        // A failed expansion that is a ValidationResult is passed on with its errors; any other
        // failed Result is passed on with its error.
        if (!expandResult.IsSuccess && expandResult is ValidationResult validationResult)
        {
            return ValidationResult<TDomainLink>.WithErrors(validationResult.Errors);
        }

        if (!expandResult.IsSuccess)
        {
            return Result.Failure<TDomainLink>(expandResult.Error);
        }

        // Returns the same instance the expansion received, so any changes expandFunction made to
        // it in place reach the caller.
        return Result.Success(domainObject);
    }

    public virtual async Task<Result<IReadOnlyList<TDomainLink>>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken)
    {
        return await GetByIds(ids, null, null, cancellationToken: cancellationToken);
    }

    public virtual async Task<Result<IReadOnlyList<TDomainLink>>> GetByIds(
        IEnumerable<int> ids,
        Func<IEnumerable<int>, Task<IReadOnlyList<TEntity>?>>? getFunction,
        Func<IReadOnlyList<TDomainLink>, Task<Result>>? expandFunction,
        bool tracked = false, CancellationToken cancellationToken = default)
    {
        // Query for Entities
        var entityListResult = getFunction is not null
            ? await getFunction(ids)
            : await Repository.GetByIds(ids, cancellationToken, tracked);

        // Only null counts as not found: an empty list, or one shorter than ids, still succeeds,
        // so callers that need every id must compare counts themselves.
        if (entityListResult is null)
        {
            // ToArray enumerates ids a further time, so a lazily generated sequence is evaluated
            // again here.
            return Result.Failure<IReadOnlyList<TDomainLink>>(BaseDbServiceError.EntitiesNotFound(ids.ToArray()));
        }

        // Map to Domain
        var domainObjects = Mapper.Map<List<TDomainLink>>(entityListResult);

        // Return result if no further expansion is needed
        if (expandFunction == null)
        {
            return Result.Success<IReadOnlyList<TDomainLink>>(domainObjects);
        }

        // Expand Domain Objects
        var expandResult = await expandFunction(domainObjects);

        // Same rule as the single-id overload: any failure from expansion reaches the caller.
        if (!expandResult.IsSuccess && expandResult is ValidationResult validationResult)
        {
            return ValidationResult<IReadOnlyList<TDomainLink>>.WithErrors(validationResult.Errors);
        }

        if (!expandResult.IsSuccess)
        {
            return Result.Failure<IReadOnlyList<TDomainLink>>(expandResult.Error);
        }

        return Result.Success<IReadOnlyList<TDomainLink>>(domainObjects);
    }

    /// <summary>
    /// Gives the raw entities with no mapping; a null from the repository is passed through
    /// unchanged.
    /// </summary>
    public virtual async Task<IReadOnlyList<TEntity>?> GetByIdsAsEntityList(IEnumerable<int> ids, bool tracked = false, CancellationToken cancellationToken = default)
    {
        return await Repository.GetByIds(ids, cancellationToken, tracked);
    }

    #endregion GetById

    #region Remove

    public virtual async Task<Result<int>> DeleteByIds(IEnumerable<int> ids,
        CancellationToken cancellationToken = default)
    {
        // Null or empty input fails before any database read; Any() enumerates the sequence once
        // for this check.
        if (ids is null || !ids.Any())
        {
            return Result.Failure<int>(Error.InvalidResponse());
        }

        // The entities are read untracked before being passed to Remove.
        var entities = await GetByIdsAsEntityList(ids, false, cancellationToken);

        // Only a fully empty match fails; a partial match goes on to deletion.
        if (entities is null || entities.Count == 0)
        {
            return Result.Failure<int>(BaseDbServiceError.EntitiesNotFound(ids.ToArray()));
        }

        await Remove(entities, true, cancellationToken);

        // The count is the number of entities found and passed to Remove, not the number
        // requested: ids {1, 2, 3} with only 1 and 3 stored gives 2.
        return Result.Success(entities.Count);
    }

    #endregion Remove
}
