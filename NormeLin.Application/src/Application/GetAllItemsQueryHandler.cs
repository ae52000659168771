using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.Services.DataBase;

namespace NormeLin.Application;


/// <summary>
/// Базовый обработчик запроса GetAllItemsQueryHandler.
/// </summary>
/// <typeparam name="TGetAllItemsQueryDto">Тип DTO запроса получения списка сущностей <see cref="TResponseDto"/>.</typeparam>
/// <typeparam name="TResponseDto">Тип возвращаемого объекта - RTO, который имплементирует <see cref="BaseDto"/>.</typeparam>
/// <typeparam name="TDbService">Тип сервиса предоставляющего доступ к БД. Имплементируют <see cref="IDbDomainService"/></typeparam>
public abstract partial class GetAllItemsQueryHandler<TGetAllItemsQueryDto, TResponseDto, TDbService, TDomainLink> : 
    GetItemsQueryHandler<TGetAllItemsQueryDto, TResponseDto, TDbService>
    where TGetAllItemsQueryDto : IGetItemsQuery<TResponseDto>
    where TResponseDto : class
    where TDbService : IDbDomainService<TDomainLink>
    where TDomainLink : class, IDomainLink
{
    /// <inheritdoc />
    protected GetAllItemsQueryHandler(ILogger<GetAllItemsQueryHandler<TGetAllItemsQueryDto, TResponseDto, TDbService, TDomainLink>> logger, IMapper mapper, TDbService dbService) : base(logger, mapper, dbService)
    {
    }
}
