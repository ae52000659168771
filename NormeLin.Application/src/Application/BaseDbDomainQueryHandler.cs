using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using NormeLin.Services.DataBase;

namespace NormeLin.Application;


/// <summary>
/// Базовый обработчик запросов на получение данных с доменной сущностью в БД.
/// </summary>
/// <typeparam name="TQueryDto">Тип DTO запроса.</typeparam>
/// <typeparam name="TResponseDto">Тип результата - DTO, который имплементирует BaseDto</typeparam>
/// <typeparam name="TDbService">Тип сервиса для работы с ДБ. Должен имплементировать <see cref="IDbDomainService"/></typeparam>
public abstract class BaseDbDomainQueryHandler<TQueryDto, TResponseDto, TDbService> : BaseQueryHandler<TQueryDto, TResponseDto> 
    where TQueryDto : IQuery<TResponseDto>
    where  TResponseDto : class
    where  TDbService : IDbDomainService
{
    /// <summary>
    /// This field is set once in the constructor and is never null after construction.
    /// </summary>
    private readonly TDbService _dbService;
    
    /// <summary>
    /// Сервис, предоставляющий доступ к БД.
    /// </summary>
    protected TDbService DbService => _dbService;

    /// <summary>
    /// Derived handlers use DbService and get logging and mapping from the base query handler.
    /// </summary>
    protected BaseDbDomainQueryHandler(ILogger<BaseDbDomainQueryHandler<TQueryDto, TResponseDto, TDbService>> logger,
        IMapper mapper, TDbService dbService) : base(logger, mapper)
    {
        // A missing service fails at construction time rather than on the first query.
        if (dbService is null)
            throw new ArgumentNullException(nameof(dbService));
        
        _dbService = dbService;
    }
}
