/*
 * Adds integer-id lookups and removal on top of BaseDbService, passing each call to the repository
 * held by the base class. Each lookup comes in three forms: Sync methods that block on the
 * repository task, async streams that yield any entities found, and Result-returning methods that
 * turn a null repository answer into a not-found failure. Removal casts the given entity to
 * TEntity before handing it on.
 */
using System.Text.Json;
using System.Runtime.CompilerServices;
using FluentValidation;
using MediatR;
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Mvc;
using NLog;
using GarteVia.Core.Exceptions;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto.Validation;
using ZalneBex.Core;


namespace GarteVia.Core.SqlData.Services.Database;

public abstract class BaseDbIdService<TRepository, TEntity> : BaseDbService<TRepository, TEntity>, IDbIdService<TEntity>
    where TRepository : IIdRepository<TEntity>
    where TEntity : class, IIdEntity
{
    public BaseDbIdService(TRepository repository, IServiceProvider serviceProvider) : base(repository, serviceProvider)
    {
    }
    
    /// <summary>
    /// Blocks the calling thread until the repository task finishes; GetAwaiter().GetResult()
    /// rethrows the task's exception directly rather than wrapped in an AggregateException.
    /// </summary>
    public TEntity? GetByIdSync(int id, bool tracked = false) => Repository.GetById(id, tracked: tracked).GetAwaiter().GetResult();
    public IReadOnlyList<TEntity>? GetByIdsSync(IEnumerable<int> ids, bool tracked = false) => Repository.GetByIds(ids, tracked: tracked).GetAwaiter().GetResult();
    /// <summary>
    /// Yields either one entity or nothing, so an unknown id ends the stream empty instead of
    /// failing.
    /// </summary>
    public async IAsyncEnumerable<TEntity> GetByIdAsync(int id, bool tracked = false, [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        var entity = await Repository.GetById(id, cancellationToken: cancellationToken, tracked: tracked);
        
        if (entity is not null)
        {
            yield return entity;
        }
    }
    
    public async IAsyncEnumerable<TEntity> GetByIdsAsync(IEnumerable<int> ids, bool tracked = false,[EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        var entities =  await Repository.GetByIds(ids, cancellationToken: cancellationToken, tracked: tracked);
        // A null list from the repository yields nothing, the same as an empty one.
        if (entities != null) foreach (var entity in entities) { yield return entity; }
    }

    /// <summary>
    /// An unknown id gives a not-found failure.
    /// </summary>
    public async Task<Result<TEntity>> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var entity = await Repository.GetById(id, cancellationToken, tracked);
        return entity is null ? Result.NotFound<TEntity>(BaseDbServiceError.EntityNotFound(id)) : Result.Success(entity);
    }

    public async Task<Result<IReadOnlyList<TEntity>>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var entities = await Repository.GetByIds(ids, cancellationToken, tracked);
        // Only a null list counts as not found; an empty list still returns success.
        return entities is null ? Result.NotFound<IReadOnlyList<TEntity>>(BaseDbServiceError.EntitiesNotFound(ids.ToArray())) : Result.Success(entities);
    }

    public void RemoveSync(IIdEntity entity) => RemoveAsync(entity).GetAwaiter().GetResult();

    /// <summary>
    /// The cast throws InvalidCastException when the entity implements IIdEntity but is not a
    /// TEntity.
    /// </summary>
    public Task RemoveAsync(IIdEntity entity, CancellationToken cancellationToken = default) => Repository.Remove((TEntity)entity, cancellationToken);
}
