/*
 * Wires a command handler's dependencies and forwards an add command's data to Add, returning its
 * result unchanged. The constructor requires a mapper, logger and unit of work, while the database
 * service is optional and checked only when DbService is read.
 */
using AutoMapper;

using Microsoft.Extensions.Logging;

using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using ZalneBex.Core;

namespace GarteVia.Core.SqlData.Endpoints.Add;

public abstract partial class AddCommandHandler<TAddCommandDto, TResponseDto, TDataDto, TDbService> 
    : ICommandHandler<TAddCommandDto, TResponseDto>
    where TAddCommandDto : BaseAddCommandDto<TResponseDto, TDataDto>, IAddCommand<TResponseDto, TDataDto>
    where TResponseDto : class
    where TDataDto : class, new()
    where TDbService : IDbService
{
    private readonly ILogger<AddCommandHandler<TAddCommandDto, TResponseDto, TDataDto,TDbService>> _logger;
    protected IMapper Mapper => _mapper;
    private readonly IMapper _mapper;
    private readonly IUnitOfWork _unitOfWork;
    /// <summary>
    /// Because dbService is optional, a handler built without one fails here with
    /// InvalidOperationException on first use rather than at construction.
    /// </summary>
    protected TDbService DbService => _service ?? throw new InvalidOperationException();
    private readonly TDbService _service;

    public async Task<Result<IEntity>> HandleAsync(TAddCommandDto command, CancellationToken cancellationToken = default)
    {
        // Only command.Data reaches Add, together with the caller's cancellation token.
        var result = await Add(command.Data, cancellationToken);

        return result;
    }

    public AddCommandHandler(ILogger<AddCommandHandler<TAddCommandDto, TResponseDto, TDataDto, TDbService>> logger, IMapper mapper, IUnitOfWork unitOfWork, TDbService? dbService = default) 
    {
        // Null checks run in the order mapper, logger, unit of work, so with several nulls the
        // exception names the mapper first.
        this._mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        this._logger = logger ?? throw new ArgumentNullException(nameof(logger));
        this._unitOfWork = unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));
        // Stored without a check, since a null service is allowed until DbService is accessed.
        this._service = dbService;
    }
}
