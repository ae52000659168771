/*
 * Handles commands that add several items at once. A derived class stages entities from the
 * command's list through AddItems. Only if that succeeds does Handle save through the unit of work
 * and map the returned entities to response DTOs wrapped in ItemsResponseDto. On failure, the
 * error is passed on and nothing is saved by this handler.
 */
using AutoMapper;

using Microsoft.Extensions.Logging;

using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.EntityFramework;
using GarteVia.Core.SqlData.Services.Database;
using ZalneBex.Core;

using System.Data.Common;

namespace GarteVia.Core.SqlData.Endpoints.AddItems;

public abstract class AddItemsCommandHandler<TAddItemsCommandDto, TResponseDto, TDataDto, TDbService>(
  ILogger<AddItemsCommandHandler<TAddItemsCommandDto, TResponseDto,
    TDataDto, TDbService>> logger,
  IMapper mapper, IUnitOfWork unitOfWork, TDbService dbService)
  : ICommandHandler<TAddItemsCommandDto, ItemsResponseDto<TResponseDto>>
  where TAddItemsCommandDto : BaseAddItemsCommandDto<TResponseDto, TDataDto>, IAddItemsCommand<TResponseDto, TDataDto>
  where TResponseDto : class
  where TDataDto : class, new()
  where TDbService : class, IDbService
{
  /// <summary>
  /// Each constructor dependency is checked here, so a missing one throws when the handler is built
  /// rather than when a command is handled.
  /// </summary>
  public IMapper Mapper { get; } = mapper ?? throw new ArgumentNullException("mapper");
  private readonly ILogger<AddItemsCommandHandler<TAddItemsCommandDto, TResponseDto, TDataDto, TDbService>> _logger =
    logger ?? throw new ArgumentNullException(nameof(logger));
  private readonly IUnitOfWork _unitOfWork = unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));
  public TDbService DbService { get; } = dbService ?? throw new ArgumentNullException("dbService");

  /// <summary>
  /// Handle saves the unit of work after this returns, so implementations should not save
  /// themselves. Return the added entities so they can be mapped into the response.
  /// </summary>
  protected abstract Task<Result<IReadOnlyList<IEntity>>> AddItems(IEnumerable<TDataDto> dataList, CancellationToken cancellationToken);

  public async Task<Result<ItemsResponseDto<TResponseDto>>> Handle(TAddItemsCommandDto command, CancellationToken cancellationToken)
  {
    var result = await AddItems(command.List, cancellationToken);

    // Returning before SaveChangesAsync means work staged by a failed AddItems is not committed
    // here.
    if (result.IsFailure) return Result.Failure<ItemsResponseDto<TResponseDto>>(result.Error);

    await _unitOfWork.SaveChangesAsync(cancellationToken);

    return new ItemsResponseDto<TResponseDto>(Mapper.Map<IReadOnlyList<TResponseDto>>(result.Value));
  }
}
