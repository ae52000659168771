/*
 * Shared base for list queries. It fixes the response type to ItemsResponseDto of the item DTO, so
 * get-all and get-by-ids handlers return the same wrapper. It adds no behaviour of its own.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using Jalvavel.Stock.Services.DataBase;

namespace Jalvavel.Stock.Application;

public abstract class GetItemsQueryHandler<TGetItemsQueryDto, TResponseDto, TDbService>
    : BaseDbDomainQueryHandler<TGetItemsQueryDto, ItemsResponseDto<TResponseDto>, TDbService>
    where TGetItemsQueryDto : IGetItemsQuery<TResponseDto>
    where TResponseDto : class
    where TDbService : IDbDomainService
{
    protected GetItemsQueryHandler(
        ILogger<GetItemsQueryHandler<TGetItemsQueryDto, TResponseDto, TDbService>> logger,
        IMapper mapper,
        TDbService dbService)
        : base(logger, mapper, dbService)
    { }
}
