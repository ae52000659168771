using AutoMapper;
using GarteVia.Core.Messaging;
using ZalneBex.Core;
using GarteVia.Core.SqlData.Services.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace NormeLin.Services.DataBase
{
    /// <summary>
    /// Base class for database domain services that act on entities that implement the IIdEntity interface.
    /// </summary>
    /// <typeparam name="TRepository"></typeparam>
    /// <typeparam name="TEntity"></typeparam>
    /// <typeparam name="TDomainLink"></typeparam>
    public abstract partial class BaseDbIdDomainService<TRepository, TEntity, TDomainLink> : 
        BaseDbDomainService<TRepository, TEntity, TDomainLink>,
        IDbIdDomainService<TEntity, TDomainLink>
        where TEntity : class, IIdEntity
        where TRepository : IIdRepository<TEntity>
        where TDomainLink : class, IDomainLink
    {
        /// <summary>
        /// Constructor for the base database domain service.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="mapper">The mapper.</param>
        /// <param name="unitOfWork">The unit of work.</param>
        /// <param name="serviceProvider">The service provider.</param>
        public BaseDbIdDomainService(TRepository repository, IMapper mapper, IUnitOfWork unitOfWork, IServiceProvider serviceProvider) : 
            base(repository, mapper, unitOfWork, serviceProvider) 
        { 
        }

        /// <summary>
        /// Remove entity from database by id.
        /// </summary>
        public async Task<Result<int>> DeleteByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default)
        {
            // Null and empty input both fail here, before any query runs, so callers can't tell
            // them apart from other invalid responses.
            if (ids?.Any() != true)
            {
                return Result.Failure<int>(ObvaTec.Errors.Error.InvalidResponse());
            }


            // Entities are loaded untracked and only then handed to Remove; the count reported
            // below comes from what was found, not from the ids passed in.
            var entities = await GetByIdsAsEntityList(ids, false, cancellationToken);
           

            // Ids with no matching record are dropped silently: asking for 5 ids where 3 exist
            // removes 3 and reports 3, and only a wholly empty match fails.
            if (entities?.Count > 0)
            {
                // The result of Remove is not checked, so success is reported with the found count
                // even if removal itself reports failure.
                var result =  await Remove(entities, true, cancellationToken);

                return Result.Success(entities.Count());
            }

            // The error lists every requested id, since none of them matched a record.
            return Result.Failure<int>(BaseDbServiceError.EntitiesNotFound([..ids]));
        }

        /// <summary>
        /// Get by id.
        /// </summary>
        /// <param name="id">The id of the entity.</param>
        /// <param name="cancellationToken">You can use the cancellationToken to cancel the operation prematurely.</param>
        /// <returns>The domain link.</returns>
        public async Task<Result<TDomainLink>> GetById(int id, CancellationToken cancellationToken)
        {
            return await GetById(id, null, null, false, cancellationToken);
        }

        /// <summary>
        /// Get by id.
        /// </summary>
        /// <param name="id">The id of the entity.</param>
        /// <param name="getFunction">The function for getting the entity.</param>
        /// <param name="expandFunction">The function that expands entity.</param>
        /// <param name="tracked">Indicates if the entity is going to tracked.</param>
        /// <param name="cancellationToken">You can use the cancellationToken to cancel the operation prematurely.</param>
        /// <returns>The domain link.</returns>
        public virtual async Task<Result<TDomainLink>> GetById(int id, Func<int, Task<TEntity>> getFunction = null, Func<TDomainLink, Task<Result>> expandFunction = null, bool tracked = false, CancellationToken cancellationToken = default)
        {
            TEntity entity;

            // A supplied getFunction replaces the repository lookup entirely, so tracked and
            // cancellationToken have no effect on that path unless the function uses them itself.
            if(getFunction != null )
            {
                entity = await getFunction(id);
            }
            else
            {
                entity = await Repository.GetById(id, cancellationToken, tracked);
            }

            // A null entity from either lookup path turns into a not-found failure carrying the
            // id.
            if(entity == null)
            {
                return Result.Failure<TDomainLink>(BaseDbServiceError.EntityNotFound(id));
            }

            var result = Mapper.Map<TDomainLink>(entity);

            if(expandFunction == null)
            {
                return Result.Success<TDomainLink>(result);
            }

            // The expand function works on the already mapped object, so any changes it makes show
            // up in the value returned below.
            var expanded = await expandFunction(result);

            // A failed ValidationResult is passed on with its errors; any other failed Result is
            // passed on with its error.
            if (expanded.IsSuccess == false && expanded is ValidationResult validationResult)
            {
                return ValidationResult<TDomainLink>.WithErrors(validationResult.Errors);
            }

            if (expanded.IsSuccess == false)
            {
                return Result.Failure<TDomainLink>(expanded.Error);
            }

            return Result.Success<TDomainLink>(result);
        }

        /// <summary>
        /// Get by ids.
        /// </summary>
        /// <param name="ids">The ids to fetch.</param>
        /// <param name="cancellationToken">You can use the cancellationToken to cancel the operation prematurely.</param>
        /// <returns>The list of domain links.</returns>
        public async Task<Result<IReadOnlyList<TDomainLink>>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken)
        {
            return await GetByIds(ids, null, null, false, cancellationToken);
        }

        /// <summary>
        /// Get by ids.
        /// </summary>
        /// <param name="ids">The ids to fetch.</param>
        /// <param name="getFunction">The function that gets entities.</param>
        /// <param name="expandFunction">The function that expands entities.</param>
        /// <param name="tracked">Indicates if the entity is going to tracked.</param>
        /// <param name="cancellationToken">You can use the cancellationToken to cancel the operation prematurely.</param>
        /// <returns>The list of domain links.</returns>
        public async Task<Result<IReadOnlyList<TDomainLink>>> GetByIds(IEnumerable<int> ids, Func<IEnumerable<int>, Task<IReadOnlyList<TEntity>>> getFunction = null, Func<IReadOnlyList<TDomainLink>, Task<Result>> expandFunction = null, bool tracked = false, CancellationToken cancellationToken = default)
        {
            IReadOnlyList<TEntity> entities;

            // As in GetById, a supplied getFunction bypasses the repository, tracked and
            // cancellationToken.
            if (getFunction != null)
            {
                entities = await getFunction(ids);
            }
            else
            {
                entities = await Repository.GetByIds(ids, cancellationToken, tracked);
            }

            // Null means the lookup itself gave nothing back; an empty list is not a failure and
            // maps to an empty result.
            if (entities == null)
            {
                return Result.Failure<IReadOnlyList<TDomainLink>>(ObvaTec.Errors.Error.InvalidResponse());
            }

            // No check is made that every requested id was found, so the list may be shorter than
            // ids and its order is whatever the lookup returned.
            var result = Mapper.Map<IReadOnlyList<TDomainLink>>(entities);

            if (expandFunction == null)
            {
                return Result.Success<IReadOnlyList<TDomainLink>>(result);
            }

            var expanded = await expandFunction(result);

            // Same rule as GetById: any failure from expansion reaches the caller.
            if (expanded.IsSuccess == false && expanded is ValidationResult validationResult)
            {
                return ValidationResult<IReadOnlyList<TDomainLink>>.WithErrors(validationResult.Errors);
            }

            if (expanded.IsSuccess == false)
            {
                return Result.Failure<IReadOnlyList<TDomainLink>>(expanded.Error);
            }

            return Result.Success<IReadOnlyList<TDomainLink>>(result);
        }

        /// <summary>
        /// Get entities by ids.
        /// </summary>
        /// <param name="ids">The ids to fetch.</param>
        /// <param name="tracked">Indicates if the entities are going to be tracked.</param>
        /// <param name="cancellationToken">You can use the cancellationToken to cancel the operation prematurely.</param>
        /// <returns>The list of entities.</returns>
        public async Task<IReadOnlyList<TEntity>> GetByIdsAsEntityList(IEnumerable<int> ids, bool tracked, CancellationToken cancellationToken = default)
        {
            // Returns raw entities without mapping or expansion, and passes null or empty ids
            // straight to the repository without checking them.
            return await Repository.GetByIds(ids, cancellationToken, tracked);
        }
    }
}
