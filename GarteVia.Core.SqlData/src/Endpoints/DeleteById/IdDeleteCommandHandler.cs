/*
 * Handles a delete-by-id command. Handle checks for cancellation, passes the command's Id to the
 * overridable Delete, and commits through the unit of work only when Delete succeeds. Delete loads
 * the entity through the read service with the flag set to true. It fails with EntityNotFound when
 * no entity comes back. If the same service also implements IIdServiceWrite, it removes the
 * entity; otherwise it fails with NonWritableService. Any failure's error is passed through
 * unchanged and nothing is saved.
 */
using AutoMapper;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Extensions.Data;
using GarteVia.Core.SqlData.Services.Database;
using ZalneBex.Core;
using Microsoft.Extensions.Logging;

namespace GarteVia.Core.SqlData.Endpoints.DeleteById;

public abstract class IdDeleteCommandHandler<TIdDeleteCommandDto, TDbService>
    : ICommandHandler<TIdDeleteCommandDto, DeleteResponseDto>
    where TIdDeleteCommandDto : BaseIdDeleteCommandDto, IIdDeleteCommand
    where TDbService : class, IDbIdService, IIdServiceRead<IIdEntity>
{
    private readonly ILogger<IdDeleteCommandHandler<TIdDeleteCommandDto, TDbService>> _logger;
    private readonly TDbService _dbService;
    private readonly IMapper _mapper;
    private readonly IUnitOfWork _unitOfWork;

    /// <summary>
    /// Exposes the service to derived handlers, for example to an overridden Delete.
    /// </summary>
    protected TDbService DbService => _dbService;

    /// <summary>
    /// Each dependency is null-checked and throws ArgumentNullException with its parameter name.
    /// </summary>
    public IdDeleteCommandHandler(
        ILogger<IdDeleteCommandHandler<TIdDeleteCommandDto, TDbService>> logger,
        IMapper mapper, 
        IUnitOfWork unitOfWork,
        TDbService dbService)
    {
        ArgumentNullException.ThrowIfNull(mapper, "mapper");
        _mapper = mapper;
        
        ArgumentNullException.ThrowIfNull(logger, "logger");
        _logger = logger;
        
        ArgumentNullException.ThrowIfNull(unitOfWork, "unitOfWork");
        _unitOfWork = unitOfWork;
        
        ArgumentNullException.ThrowIfNull(dbService, "dbService");
        _dbService = dbService;
    }

    public async Task<Result<DeleteResponseDto>> Handle(TIdDeleteCommandDto command, CancellationToken cancellationToken)
    {
        _logger.LogDebug("Handling delete by id command");

        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Delete by id command was cancelled");
            // Awaiting a canceled task throws OperationCanceledException to the caller instead of
            // returning a failure Result.
            return await Task.FromCanceled<DeleteResponseDto>(cancellationToken);
        }

        Result result = await Delete(command.Id, cancellationToken);

        if (result.IsSuccess)
        {
            // Changes are committed only here, so a missing entity or a non-writable service
            // leaves nothing saved.
            await _unitOfWork.SaveChangesAsync(cancellationToken);
            return Result.Success(new DeleteResponseDto(1));
        }

        return Result.Failure<DeleteResponseDto>(result.Error);
    }

    /// <summary>
    /// Derived handlers can override this lookup-and-remove step while Handle still does the commit
    /// and maps the result.
    /// </summary>
    public virtual async Task<Result> Delete(int id, CancellationToken cancellationToken)
    {
        IIdEntity? entityToDelete = await _dbService.GetByIdAsync(id, true, cancellationToken)
            .FirstOrDefaultAsync(cancellationToken);

        if (entityToDelete == null)
            return Result.Failure(BaseDbServiceError.EntityNotFound(id));
        
        // Try to cast DbService to IIdServiceWrite to remove the entity
        if (_dbService is IIdServiceWrite writeService)
        {
            await writeService.RemoveAsync(entityToDelete, cancellationToken);
        }
        else
        {
            return Result.Failure(BaseDbServiceError.NonWritableService());
        }
        
        return Result.Success();
    }
}
