/*
 * Answers a query for several ids. The whole id collection goes to GetByIds in one call, each
 * returned item is mapped to the response DTO, and the array is wrapped in an ItemsResponseDto. A
 * service failure returns its error and skips mapping.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using Jalvavel.Stock.Services.DataBase;

namespace Jalvavel.Stock.Application;

public abstract class GetItemsByIdsQueryHandler<TGetItemsByIdsQueryDto, TResponseDto, TDbService, TDomainLink>
    : GetItemsQueryHandler<TGetItemsByIdsQueryDto, TResponseDto, TDbService>
    where TGetItemsByIdsQueryDto : BaseGetByIdsQueryDto<TResponseDto>
    where TResponseDto : class
    where TDbService : IDbIdDomainService<TDomainLink>
    where TDomainLink : class, IDomainLink
{
    protected GetItemsByIdsQueryHandler(
        ILogger<GetItemsByIdsQueryHandler<TGetItemsByIdsQueryDto, TResponseDto, TDbService, TDomainLink>> logger,
        IMapper mapper,
        TDbService dbService)
        : base(logger, mapper, dbService)
    { }

    protected override async Task<Result<ItemsResponseDto<TResponseDto>>> GetResult(
        TGetItemsByIdsQueryDto query,
        CancellationToken cancellationToken)
    {
        // How many items come back for missing or repeated ids is decided by the service, not
        // here.
        var result = await DbService.GetByIds(query.Ids, cancellationToken);

        if (result.IsFailure)
            return Result.Failure<ItemsResponseDto<TResponseDto>>(result.Error);

        // Mapping follows the order the service returns and is forced by ToArray. For example, two
        // returned links yield a two-element array.
        var items = result.Value.Select(Mapper.Map<TResponseDto>).ToArray();

        return Result.Success(new ItemsResponseDto<TResponseDto>(items));
    }
}
