using AutoMapper;
using FluentValidation;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using NormeLin.Services.DataBase;

namespace NormeLin.Application;

/// <summary>
/// Базовый обработчик для получения списка сущностей по их Id.
/// </summary>
/// <typeparam name="TGetItemsByIdsQueryDto">Тип DTO запроса.</typeparam>
/// <typeparam name="TResponseDto">Тип возвращаемого объекта.</typeparam>
/// <typeparam name="TDbService">Тип сервиса для взаимодействия с БД. Должен реализовывать
/// <see cref="IDbIdDomainService"/>.</typeparam>
public abstract partial class GetItemsByIdsQueryHandler<TGetItemsByIdsQueryDto, TResponseDto, TDbService, TDomainLink> : 
    GetItemsQueryHandler<TGetItemsByIdsQueryDto, TResponseDto, TDbService>
    where TGetItemsByIdsQueryDto: BaseGetByIdsQueryDto<TResponseDto>
    where TResponseDto : class
    where TDbService : IDbIdDomainService<TDomainLink>
    where TDomainLink : class, IDomainLink
{
    /// <inheritdoc />
    protected GetItemsByIdsQueryHandler(ILogger<GetItemsByIdsQueryHandler<TGetItemsByIdsQueryDto, TResponseDto, TDbService, TDomainLink>> logger, IMapper mapper, TDbService dbService) : base(logger, mapper, dbService)
    {
    }
}
