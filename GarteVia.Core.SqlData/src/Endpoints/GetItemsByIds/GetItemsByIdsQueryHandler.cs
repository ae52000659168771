/*
 * Abstract handler that loads several entities by their ids through the injected read service. The
 * constructor hands the logger, mapper and service to the list-query base class. Handle sends the
 * query's Ids to the service, then passes that result to FailureOrIfNullReturnsFailure together
 * with Error.NotFound.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using ObvaTec.Errors;
using ZalneBex.Core;

namespace GarteVia.Core.SqlData.Endpoints.GetItemsByIds;

public abstract class GetItemsByIdsQueryHandler<TGetItemsQueryDto, TResponseDto, TDbService>(
        ILogger<GetItemsByIdsQueryHandler<TGetItemsQueryDto, TResponseDto, TDbService>> logger,
        IMapper mapper,
        TDbService dbService )
        : GetItemsQueryHandler<TGetItemsQueryDto, TResponseDto, TDbService>( logger, mapper, dbService )
    where TGetItemsQueryDto : BaseGetByIdsQueryDto<TResponseDto>, IGetItemsByIdsQuery<TResponseDto>
    where TResponseDto : class
    where TDbService : IIdServiceRead<IIdEntity>
{
	public override async Task<Result<IReadOnlyList<IEntity>>> Handle(
            TGetItemsQueryDto query,
            CancellationToken cancellationToken )
    {
        // Ids go to the service unchanged, with no filtering of empty or duplicate lists here, so
        // those cases are left to the service.
        var items = await Service.GetManyByIdsAsync( query.Ids , cancellationToken );
        return await items.FailureOrIfNullReturnsFailure(Error.NotFound,
                                                    $"description placeholder",
                                                    cancellationToken);
    }
}
