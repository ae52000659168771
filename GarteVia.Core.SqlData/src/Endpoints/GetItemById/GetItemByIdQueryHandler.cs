using AutoMapper;
using GarteVia.Core.Messaging;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.SqlData.Services.Database;
using ZalneBex.Core;

namespace GarteVia.Core.SqlData.Endpoints.GetItemById;

/// <summary>
/// Base query handler for get item request
/// </summary>
/// <typeparam name="TGetByIdQueryDto">Dto query handling</typeparam>
/// <typeparam name="TResponseDto">Model dto to be responded</typeparam>
/// <typeparam name="TService">Db service</typeparam>
public abstract partial class
    GetItemByIdQueryHandler<TGetByIdQueryDto, TResponseDto, TService>(
        ILogger<GetItemByIdQueryHandler<TGetByIdQueryDto, TResponseDto, TService>> logger, IMapper mapper,
        TService dbService)
    : IQueryHandler<TGetByIdQueryDto, TResponseDto>
    where TGetByIdQueryDto : BaseGetByIdQueryDto<TResponseDto>, IGetByIdQuery<TResponseDto>, new()
    where TResponseDto : class where TService : IIdServiceRead<IIdEntity>
{
    private readonly IMapper _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));

    private readonly ILogger<GetItemByIdQueryHandler<TGetByIdQueryDto, TResponseDto, TService>> _logger =
        logger ?? throw new ArgumentNullException(nameof(logger));

    /// <summary>
    /// TService is constrained only to an interface and could be a value type, so '??' cannot be
    /// used here; the conditional form compiles for any TService.
    /// </summary>
    private readonly TService _dbService =
        dbService is null ? throw new ArgumentNullException(nameof(dbService)) : dbService;

    /// <summary>
    /// DB service
    /// </summary>
    protected TService DbService => _dbService;

    /// <summary>
    /// Automapper service
    /// </summary>
    protected IMapper Mapper => _mapper;

    /// <summary>
    /// Handle mapping
    /// </summary>
    /// <param name="entity">Entity got from db service</param>
    private TResponseDto Mapping(IIdEntity entity)
    {
        // Every entity is mapped through the same AutoMapper instance, so each concrete entity
        // type needs a map to TResponseDto.
        return _mapper.Map<TResponseDto>(entity);
    }

    /// <summary>
    /// Handle getting item according to Id
    /// </summary>
    /// <param name="query">Query used to get item</param>
    /// <param name="cancellationToken">Cancellation Token</param>
    public async Task<Result<TResponseDto>> Handle(TGetByIdQueryDto query, CancellationToken cancellationToken)
    {
        _logger.LogDebug("Entered GetItemByIdQueryHandler");

        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Operation was canceled before starting.");
            // Awaiting a cancelled task throws OperationCanceledException, so cancellation
            // propagates as an exception rather than as a failed Result, and the database is never
            // queried.
            return await Task.FromCanceled<TResponseDto>(cancellationToken);
        }

        // The fetched entity is mapped into the response form inside the Result.
        return (await GetById(query, cancellationToken))
            .ToResult(Mapping);
    }
}
