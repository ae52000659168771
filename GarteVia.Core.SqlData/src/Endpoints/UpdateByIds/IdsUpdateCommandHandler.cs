/*
 * Applies a bulk update command to stored entities and returns them as response DTOs. Handle runs
 * Validate and then UpdateQuery. UpdateQuery loads the entities whose ids appear in the command's
 * update items and calls each matching item's PopulateEntityId on its entity. Only when both steps
 * succeed are changes saved through the unit of work and each entity mapped with AutoMapper.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using MediatR;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Dto.Projection;
using GarteVia.Core.SqlData.Services.Database;
using ZalneBex.Core;

namespace GarteVia.Core.SqlData.Endpoints.UpdateByIds;

/// <summary>
/// Generic command handler for updating multiple entities by IDs.
/// Uses strongly typed DTOs to populate incoming entity ids for easy population of ownership data when necessary.
/// </summary>
public abstract partial class IdsUpdateCommandHandler<TIdsUpdateCommandDto, TResponseDto, TDataDto, TDbService>
    : ICommandHandler<TIdsUpdateCommandDto, ItemsResponseDto<TResponseDto>>
    where TIdsUpdateCommandDto : BaseIdsUpdateCommandDto<TResponseDto, TDataDto>, IIdsUpdateCommand<TResponseDto, TDataDto>
    where TResponseDto : class
    where TDataDto : class, IUpdateIdData, new()
    where TDbService : IIdServiceRead<IIdEntity>
{
    private readonly ILogger<IdsUpdateCommandHandler<TIdsUpdateCommandDto, TResponseDto, TDataDto, TDbService>> _logger;
    private readonly IMapper _mapper;
    private readonly IUnitOfWork _unitOfWork;
    private readonly TDbService? _dbService;

    /// <summary>
    /// The constructor lets the service default to null, and reading it then throws, so UpdateQuery
    /// fails only when it has ids to look up.
    /// </summary>
    protected TDbService DbService => _dbService ?? throw new InvalidOperationException("DbService service is not initialized.");
    public IMapper Mapper => _mapper;

    public IdsUpdateCommandHandler(
        ILogger<IdsUpdateCommandHandler<TIdsUpdateCommandDto, TResponseDto, TDataDto, TDbService>> logger,
        IMapper mapper,
        IUnitOfWork unitOfWork,
        TDbService? dbService = default)
    {
        _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        _unitOfWork = unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _dbService = dbService;
    }

    public async Task<Result<ItemsResponseDto<TResponseDto>>> Handle(TIdsUpdateCommandDto command, CancellationToken cancellationToken)
    {
        var validationResult = Validate(command);

        if (validationResult.IsFailure) return validationResult;

        var entities = await UpdateQuery(command, cancellationToken);

        if (entities.IsFailure) return entities.ConvertFailure<ItemsResponseDto<TResponseDto>>();

        // Runs once, after every item has populated its entity, so all changes are persisted
        // together; a failure from UpdateQuery returns before anything is saved.
        await _unitOfWork.SaveChangesAsync(cancellationToken);
        var result = new List<TResponseDto>();

        // Responses follow the order in which GetWhereIdsIn returns entities, and ids with no
        // stored entity yield no response.
        foreach (var entity in entities.Value!)
        {
            var response = _mapper.Map<TResponseDto>(entity);

            result.Add(response);
        }

        return new ItemsResponseDto<TResponseDto>(result);
    }

    public async Task<Result<IReadOnlyList<IIdEntity>>> UpdateQuery(TIdsUpdateCommandDto query, CancellationToken cancellationToken)
    {
        // Null or empty items give an empty success, so Handle still calls SaveChangesAsync and
        // returns an empty list.
        if (query.UpdateItems is null || query.UpdateItems.Count == 0)
            return Result.Success<IReadOnlyList<IIdEntity>>([]);

        // Removes repeated ids before the lookup, e.g. items with ids 5, 5 and 7 query only ids 5
        // and 7.
        var distinctIds = query.UpdateItems.GroupBy(w => w.Id).Select(x => x.Key);
        var entities = await DbService.GetWhereIdsIn(distinctIds, cancellationToken);

        foreach (var entity in entities)
        {
            // Only the first item for each id is applied; a later item that repeats id 5 is
            // ignored.
            var item = query.UpdateItems.FirstOrDefault(x => x.Id == entity.Id);

            if (item is null) continue;

            item.PopulateEntityId(entity);
        }

        return Result.Success<IReadOnlyList<IIdEntity>>(entities);
    }
}
