/*
 * Generic data-access service that forwards every query and write to an injected repository of
 * TEntity. Its only additions are a Result wrapper on GetAll, a blocking synchronous read and an
 * async stream. The repository is null-checked once in the constructor and then held unchanged,
 * and derived classes reach it through the Repository property. Tracking, filter, ordering and
 * include-property arguments are passed through untouched.
 */
using System.Linq.Expressions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Diagnostics.HealthChecks;

using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using ZalneBex.Core;
using ObvaTec.Errors;

namespace GarteVia.Core.SqlData.Services.Database;

// Generic base class implementing IDbService<TEntity>.
public abstract class BaseDbService<TRepository, TEntity>
    : GarteVia.Core.Services.BaseService, IDbService<TEntity>
    where TRepository : IRepository<TEntity>
    where TEntity : class, IEntity
{

    private readonly TRepository repository;
    protected TRepository Repository => repository;

    public BaseDbService(TRepository repository, IServiceProvider serviceProvider)
        : base(serviceProvider)
    {
        // Failing here at construction means no later method needs to guard against a missing
        // repository.
        this.repository = repository ?? throw new ArgumentNullException(nameof(repository));
    }

    // Sync convenience wrapper that calls the async repo method.
    public IReadOnlyList<TEntity> GetAllSync(bool tracked = false)
    {
        // Blocks the calling thread until the repository task finishes; GetAwaiter().GetResult()
        // rethrows the original exception rather than an AggregateException.
        return Repository.GetAll(tracked).GetAwaiter().GetResult();
    }

    // Async streaming of all entities returned by the repository.
    public async IAsyncEnumerable<TEntity> GetAllAsync(bool tracked = false, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        // The full result is awaited before the first item is yielded, so items are replayed from
        // memory with no filter, ordering or includes applied.
        var page = await Repository.GetAll(tracked, null, null, null, cancellationToken);

        // A null result ends the sequence empty instead of throwing.
        if (page == null) yield break;

        foreach (var it in page)
            yield return it;
    }

    public async Task<Result<IReadOnlyList<TEntity>>> GetAll(
        bool tracked = false,
        Expression<Func<TEntity, bool>>? filter = null,
        Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>>? orderBy = null,
        string? inludeProperties = null,
        CancellationToken cancellationToken = default)
    {
        var entities = await Repository.GetAll(tracked, filter, orderBy, inludeProperties, cancellationToken);

        // Only null maps to a failure with InvalidResponse; an empty list is still returned as
        // Success.
        if (entities == null)
            return Result.Failure<IReadOnlyList<TEntity>>(Error.InvalidResponse());

        return Result.Success<IReadOnlyList<TEntity>>(entities);
    }

    public Task<TEntity?> Get(bool tracked = false, Expression<Func<TEntity, bool>>? filter = null, string? inludeProperties = null, CancellationToken cancellationToken = default)
    {
        // The ! only silences the nullable warning on the task; the awaited entity is still typed
        // TEntity?, so callers must handle null.
        return Repository.Get(tracked, filter, inludeProperties, cancellationToken)!;
    }

    public Task<bool> Any(Expression<Func<TEntity, bool>>? filter = null, CancellationToken cancellationToken = default)
    {
        return Repository.Any(filter, cancellationToken);
    }

    /// <summary>
    /// Write methods return the repository task directly without async, so this class adds no state
    /// machine and any saving behaviour rests with the repository.
    /// </summary>
    public Task Remove(IEnumerable<TEntity> entities, CancellationToken cancellationToken = default)
    {
        return Repository.Remove(entities, cancellationToken);
    }

    public Task Remove(TEntity entity, CancellationToken cancellationToken = default)
    {
        return Repository.Remove(entity, cancellationToken);
    }

    public Task Update(TEntity entity, CancellationToken cancellationToken = default)
    {
        return Repository.Update(entity, cancellationToken);
    }

    public Task Update(
        IEnumerable<TEntity> entity,
        CancellationToken cancellationToken = default)
    {
        return Repository.Update(entity, cancellationToken);
    }

    public Task Add(TEntity entity, CancellationToken cancellationToken = default)
    {
        return Repository.Add(entity, cancellationToken);
    }

    public Task Add(IEnumerable<TEntity> entities, CancellationToken cancellationToken = default)
    {
        return Repository.Add(entities, cancellationToken);
    }
}
