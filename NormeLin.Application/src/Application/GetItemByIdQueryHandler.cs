using AutoMapper;
using FluentValidation;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.Services.DataBase;

namespace NormeLin.Application;

/// <summary>
/// Базовый обработчик для получения сущности по id.
/// </summary>
/// <typeparam name="TGetByIdQueryDto">Тип DTO запроса на получение сущности.</typeparam>
/// <typeparam name="TResponseDto">Тип сущности - возвращаемый объект.</typeparam>
/// <typeparam name="TDbService">Тип сервиса для взаимодействия с БД.</typeparam>
public abstract partial class GetItemByIdQueryHandler<TGetByIdQueryDto, TResponseDto, TDbService, TDomainLink> : 
    BaseDbDomainQueryHandler<TGetByIdQueryDto, TResponseDto, TDbService>
    where TGetByIdQueryDto : BaseGetByIdQueryDto<TResponseDto>
    where TResponseDto : class
    where TDbService : IDbIdDomainService<TDomainLink>
    where TDomainLink : class, IDomainLink
{
    /// <summary>
    /// Конструктор.
    /// </summary>
    /// <param name="dbService">Сервис взаимодействия с БД.</param>
    public GetItemByIdQueryHandler(ILogger<GetItemByIdQueryHandler<TGetByIdQueryDto, TResponseDto, TDbService, TDomainLink>> logger, IMapper mapper, TDbService dbService) : base(logger, mapper, dbService)
    {
    }
}
