using AutoMapper;

using Microsoft.Extensions.Logging;

using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Dto.Validation;
using GarteVia.Core.SqlData.Services.Database;

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace GarteVia.Core.SqlData.Endpoints.GetAllDescriptionData;

/// <summary>
/// Обработчик запроса на получение всех записей сущности с описанием.
/// </summary>
/// <typeparam name="TQueryDto">Тип DTO запроса всех записей с описанием.</typeparam>
/// <typeparam name="TDataDto">Тип DTO данных сущности.</typeparam>
/// <typeparam name="TDbService">Тип сервиса для работы с базой данных.</typeparam>
public abstract class GetAllDescriptionDataHandler<TQueryDto, TDataDto, TDbService>(
    ILogger<GetAllDescriptionDataHandler<TQueryDto, TDataDto, TDbService>> logger,
    IMapper mapper,
    TDbService dbService)
    : IQueryHandler<TQueryDto, DescriptionDataResponseDto<TDataDto>>
    where TQueryDto : IGetAllDescriptionData<TDataDto>
    where TDataDto : class
    where TDbService : IDbService
{
    /// <summary>
    /// Null dependencies fail at construction, so Handle never has to check them again.
    /// </summary>
    private readonly ILogger<GetAllDescriptionDataHandler<TQueryDto, TDataDto, TDbService>> _logger
        = logger ?? throw new ArgumentNullException(nameof(logger));
    private readonly TDbService _dbService
        = dbService ?? throw new ArgumentNullException(nameof(dbService));
    private readonly IMapper _mapper
        = mapper ?? throw new ArgumentNullException(nameof(mapper));

    /// <summary>
    /// Сервис базы данных для работы с сущностями.
    /// </summary>
    protected TDbService DbService => _dbService;

    /// <summary>
    /// AutoMapper для преобразования сущностей в DTO.
    /// </summary>
    protected IMapper Mapper => _mapper;

    /// <inheritdoc />
    public async Task<Result<DescriptionDataResponseDto<TDataDto>>> Handle(
        TQueryDto query,
        CancellationToken cancellationToken)
    {
        _logger.LogDebug(PropertyRulesDto.aam(13631));

        // Checked once before the lookup; a token cancelled later is left to GetEntityItems to
        // honour.
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning(PropertyRulesDto.aam(13567));
            // Awaiting a cancelled task throws OperationCanceledException, so cancellation
            // surfaces as an exception rather than as a failed Result.
            return await Task.FromCanceled<DescriptionDataResponseDto<TDataDto>>(cancellationToken);
        }

        // Derived handlers supply the data, keyed by integer identifier, wrapped in a Result so
        // that errors pass through unchanged.
        var entitiesResult = await GetEntityItems(query, cancellationToken);

        // The entries are copied into a new Dictionary, so the response does not share the
        // read-only dictionary the derived handler returned; duplicate keys cannot occur because
        // the source is already keyed.
        return entitiesResult.ToResult(entities =>
            new DescriptionDataResponseDto<TDataDto>(new Dictionary<int, TDataDto>(entities)));
    }

    /// <summary>
    /// Получает все записи конкретной сущности с описанием.
    /// </summary>
    /// <param name="query">Запрос.</param>
    /// <param name="cancellationToken">Токен отмены.</param>
    /// <returns>Все записи конкретной сущности с описанием.</returns>
    protected abstract Task<Result<IReadOnlyDictionary<int, TDataDto>>> GetEntityItems(
        TQueryDto query,
        CancellationToken cancellationToken);
}
