/*
 * Implements a generic update-by-id command. Handle passes the command to Update, which loads the
 * entity through the injected database service and copies the command's data onto it with
 * AutoMapper. Only when that succeeds does Handle save the unit of work and map the changed entity
 * to the response type. Failures from Update are passed back unchanged and skip the save. The
 * three-parameter class fixes the service type to IDbService and forwards its arguments.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Extensions.Data;
using GarteVia.Core.SqlData.Services.Database;
using ZalneBex.Core;

namespace GarteVia.Core.SqlData.Endpoints.UpdateById;

public abstract class IdUpdateCommandHandler<
        TIdUpdateCommandDto,
        TResponseDto,
        TDataDto
    >
    : IdUpdateCommandHandler<
        TIdUpdateCommandDto,
        TResponseDto,
        TDataDto,
        IDbService
    >
    where TIdUpdateCommandDto
        : BaseIdUpdateCommandDto<TResponseDto, TDataDto>,
          IIdUpdateCommand<TResponseDto, TDataDto>
    where TResponseDto : class
    where TDataDto : class, new()
{
    /// <summary>
    /// Passes every argument to the four-parameter base unchanged; the service may be left out,
    /// which leaves DbService unusable.
    /// </summary>
    protected IdUpdateCommandHandler(
        ILogger<IdUpdateCommandHandler<TIdUpdateCommandDto, TResponseDto, TDataDto, IDbService>> logger,
        IMapper mapper,
        IUnitOfWork unitOfWork,
        IDbService? dbService = null
    )
        : base(logger, mapper, unitOfWork, dbService) { }
}

/// <summary>
/// Handles update commands for entities identified by their id
/// </summary>
public abstract class IdUpdateCommandHandler<
    TIdUpdateCommandDto,
    TResponseDto,
    TDataDto,
    TDbService
>(
    ILogger<IdUpdateCommandHandler<TIdUpdateCommandDto, TResponseDto, TDataDto, TDbService>> logger,
    IMapper mapper,
    IUnitOfWork unitOfWork,
    TDbService? dbService = default
) : ICommandHandler<TIdUpdateCommandDto, TResponseDto>
    where TIdUpdateCommandDto
        : BaseIdUpdateCommandDto<TResponseDto, TDataDto>,
          IIdUpdateCommand<TResponseDto, TDataDto>
    where TResponseDto : class
    where TDataDto : class, new()
    where TDbService : IDbService
{
    protected IMapper Mapper { get; } =
        mapper ?? throw new ArgumentNullException(nameof(mapper));

    private readonly ILogger<
        IdUpdateCommandHandler<TIdUpdateCommandDto, TResponseDto, TDataDto, TDbService>
    > _logger = logger ?? throw new ArgumentNullException(nameof(logger));

    private readonly IUnitOfWork _unitOfWork =
        unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));

    /// <summary>
    /// Throws only when read, so a handler built without a service works as long as it never
    /// touches this property.
    /// </summary>
    protected TDbService DbService => dbService ?? throw new InvalidOperationException();

    public virtual async Task<Result<TResponseDto>> Handle(TIdUpdateCommandDto command, CancellationToken cancellationToken)
    {
        var result = await Update(
            command,
            cancellationToken
        );

        if (result.IsFailure)
            return Result.Failure<TResponseDto>(result.Error);

        // Coming after the failure check, the save runs only when Update succeeded, so a missing
        // entity or unreadable service leaves nothing saved.
        await _unitOfWork.SaveChangesAsync(cancellationToken);

        TResponseDto response = Mapper.Map<TResponseDto>(result.Value);

        // Relies on an implicit conversion from the response to a successful Result.
        return response;
    }

    protected virtual async Task<Result<IIdEntity>> Update(
        TIdUpdateCommandDto command,
        CancellationToken cancellationToken
    )
    {
        // The default splits the command into its id and data for the overload below; an override
        // can source them differently.
        return await Update(command.Id, command.Data, cancellationToken);
    }

    protected virtual async Task<Result<IIdEntity>> Update(
        int id,
        TDataDto data,
        CancellationToken cancellationToken
    )
    {
        // A null service also fails here, because the pattern never matches null, so the caller
        // gets NonReadableService rather than an exception.
        if (dbService is not IIdServiceRead<IIdEntity> readableService)
            return Result.Failure<IIdEntity>(BaseDbServiceError.NonReadableService());

        IIdEntity? entity = await readableService
            .GetByIdAsync(id, true, cancellationToken)
            .FirstOrDefaultAsync(cancellationToken);

        if (entity == null)
            return Result.Failure<IIdEntity>(BaseDbServiceError.EntityNotFound(id));

        // Copies the data onto the loaded instance instead of creating a new one; Handle then
        // saves and maps this same object.
        Mapper.Map(data, entity);
        return Result.Success(entity);
    }
}
