using AutoMapper;
using Microsoft.Extensions.Logging;
using MediatR;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Extensions.Data;
using GarteVia.Core.SqlData.Services.Database;
using ZalneBex.Core;
using ZalneBex.Core.Extensions;

namespace GarteVia.Core.SqlData.Endpoints.DeleteByIds;

/// <summary>
/// It retrieves all entities by their identifiers, and then removes them.
/// Depending on the implementation of IDbIdService, this can be a soft delete.
/// </summary>
/// <typeparam name="TIdsDeleteCommandDto">The type of the ids delete command.</typeparam>
/// <typeparam name="TDbService">The type of the database service.</typeparam>
public abstract class IdsDeleteCommandHandler<TIdsDeleteCommandDto, TDbService>
    : ICommandHandler<TIdsDeleteCommandDto, DeleteResponseDto>
    where TIdsDeleteCommandDto : BaseIdsDeleteCommandDto, IIdsDeleteCommand
    where TDbService : class, IDbIdService, IIdServiceRead<IIdEntity>, IIdServiceWrite
{
    private readonly ILogger<IdsDeleteCommandHandler<TIdsDeleteCommandDto, TDbService>> _logger;
    private readonly TDbService _dbService;
    private readonly IMapper _mapper;
    protected TDbService DbService => _dbService;
    private IUnitOfWork _unitOfWork;

    public IdsDeleteCommandHandler(
        ILogger<IdsDeleteCommandHandler<TIdsDeleteCommandDto, TDbService>> logger,
        IMapper mapper,
        IUnitOfWork unitOfWork,
        TDbService dbService)
    {
        _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _unitOfWork = unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));
        _dbService = dbService ?? throw new ArgumentNullException(nameof(dbService));
    }

    /// <summary>
    /// Asynchronously deletes multiple entities based on the specified delete identifiers.
    /// </summary>
    /// <param name="ids">The identifiers of the entities to be deleted.</param>
    /// <param name="cancellationToken">A cancellation token to observe while waiting for the task to complete.</param>
    /// <returns>
    /// A task that represents the asynchronous delete operation. The task result contains the number of entities marked as deleted.
    /// Get by ids includes all entity (yes, even those marked as deleted).
    /// </returns>
    public async Task<int?> Delete(IEnumerable<int> ids, CancellationToken cancellationToken)
    {
        int deleteCount = 0;
        // GetByIdsAsync is called with true, so ids of rows already marked deleted are still found
        // and removed again rather than reported as unknown.
        var memoryCacheResults = (await _dbService.GetByIdsAsync(ids, true, cancellationToken)
                .ToReadOnlyList(cancellationToken))?
            .ToDictionary() ?? null;

        // A null lookup result means zero deletions, not an error, so no exception is raised for
        // unknown ids in that case.
        if (memoryCacheResults == null)
            return deleteCount;

        // Duplicate ids in the list each pass the lookup and are removed and counted once per
        // occurrence, so the count can exceed the number of distinct rows.
        foreach (var id in ids)
        {
            // Any id without a match aborts the loop with KeyNotFoundException, but entities
            // removed before it stay tracked; nothing is saved here, so the caller decides whether
            // they persist.
            if (!memoryCacheResults.ContainsKey(id))
            {
                throw new KeyNotFoundException($"Entity with ID {id} not found in the cache. Ensure the ID is valid and the entity has been added to the cache.");
            }

            await _dbService.RemoveAsync(memoryCacheResults[id], cancellationToken);

            ++deleteCount;
        }


        return deleteCount;
    }

    /// <summary>
    /// Handles a request to delete multiple entities.
    /// Note that this is a soft delete if your data service performs a soft delete.
    /// </summary>
    /// <param name="command">The request containing the identifiers of the entities to be deleted.</param>
    /// <param name="cancellationToken">A cancellation token that can be used to cancel the request.</param>
    /// <returns>
    /// A <see cref="Task{TResult}"/> representing the result of the handler.
    /// </returns>
    async Task<Result<DeleteResponseDto>> IRequestHandler<TIdsDeleteCommandDto, Result<DeleteResponseDto>>.Handle(
        TIdsDeleteCommandDto command,
        CancellationToken cancellationToken)
    {
        _logger.LogDebug("Handling deletion by id.");

        // Cancellation is checked once up front; later cancellation surfaces from the awaited
        // service and save calls instead.
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Operation was canceled");
            return await Task.FromCanceled<Result<DeleteResponseDto>>(cancellationToken);
        }

        int? deleteCount = null;

        if (command.Ids != null)
        {
            deleteCount = await Delete(command.Ids, cancellationToken);
            // Saving only when the count is positive avoids a round trip for empty id lists; a
            // null id list also skips saving and reports zero.
            if (deleteCount != null && deleteCount > 0)
                await _unitOfWork.SaveChangesAsync(cancellationToken);
        }

        // A null count from Delete is reported as zero deleted entities.
        return await Task.FromResult(Result.Success(new DeleteResponseDto(deleteCount ?? 0)));
    }
}
