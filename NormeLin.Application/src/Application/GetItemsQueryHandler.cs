using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.Services.DataBase;

namespace NormeLin.Application;

/// <summary>
/// Базовый обработчик для получения списка из БД.
/// </summary>
/// <typeparam name="TGetItemsQueryDto">Тип запроса.</typeparam>
/// <typeparam name="TResponseDto">Тип возвращаемого типа.</typeparam>
/// <typeparam name="TDbService">Тип сервиса взаимодействия с БД.</typeparam>
public abstract class GetItemsQueryHandler<TGetItemsQueryDto, TResponseDto, TDbService> :
    BaseDbDomainQueryHandler<TGetItemsQueryDto, ItemsResponseDto<TResponseDto>, TDbService>
    where TGetItemsQueryDto : IGetItemsQuery<TResponseDto>
    where TResponseDto : class
    where TDbService : IDbDomainService
{
    /// <inheritdoc />
    protected GetItemsQueryHandler(ILogger<GetItemsQueryHandler<TGetItemsQueryDto, TResponseDto, TDbService>> logger, IMapper mapper, TDbService dbService) : base(logger, mapper, dbService)
    {
    }
}
