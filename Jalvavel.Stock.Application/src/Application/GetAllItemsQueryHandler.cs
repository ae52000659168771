/*
 * Answers a get-all query by loading every item from the domain service. Each loaded item is
 * mapped to the response DTO and the results are wrapped in an ItemsResponseDto. A failure from
 * the service is forwarded unchanged, and nothing is mapped in that case.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using Jalvavel.Stock.Services.DataBase;

namespace Jalvavel.Stock.Application;

public abstract class GetAllItemsQueryHandler<TGetAllItemsQueryDto, TResponseDto, TDbService, TDomainLink>
    : GetItemsQueryHandler<TGetAllItemsQueryDto, TResponseDto, TDbService>
    where TGetAllItemsQueryDto : IGetItemsQuery<TResponseDto>
    where TResponseDto : class
    where TDbService : IDbDomainService<TDomainLink>
    where TDomainLink : class, IDomainLink
{
    protected GetAllItemsQueryHandler(
        ILogger<GetAllItemsQueryHandler<TGetAllItemsQueryDto, TResponseDto, TDbService, TDomainLink>> logger,
        IMapper mapper,
        TDbService dbService)
        : base(logger, mapper, dbService)
    { }

    protected override async Task<Result<ItemsResponseDto<TResponseDto>>> GetResult(
        TGetAllItemsQueryDto query,
        CancellationToken cancellationToken)
    {
        // The token is handed on, so cancellation is left to the service.
        var result = await DbService.GetAll(cancellationToken);

        if (result.IsFailure)
            return Result.Failure<ItemsResponseDto<TResponseDto>>(result.Error);

        // ToArray forces every mapping now, so mapping errors show up here rather than when the
        // response is enumerated. For example, three stored links give an array of three DTOs, and
        // an empty result gives an empty array.
        var items = result.Value.Select(Mapper.Map<TResponseDto>).ToArray();

        return Result.Success(new ItemsResponseDto<TResponseDto>(items));
    }
}
