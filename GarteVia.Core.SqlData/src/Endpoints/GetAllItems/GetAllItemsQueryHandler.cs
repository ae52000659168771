/*
 * Supplies the data step for get-all queries on top of GetItemsQueryHandler: it asks the injected
 * database service for every entity and wraps the resulting list in a Result.
 */
namespace GarteVia.Core.SqlData.Endpoints.GetAllItems
{
    using AutoMapper;
    using Microsoft.Extensions.Logging;

    using GarteVia.Core.Messaging;
    using GarteVia.Core.SqlData.Contracts;
    using GarteVia.Core.SqlData.Dto;
    using GarteVia.Core.SqlData.Extensions.Data;
    using GarteVia.Core.SqlData.Messaging;
    using GarteVia.Core.SqlData.Services.Database;
    using ZalneBex.Core;

    public abstract class GetAllItemsQueryHandler<
        TGetItemsQueryDto,
        TResponseDto,
        TDbService>
        : GetItemsQueryHandler<TGetItemsQueryDto, TResponseDto, TDbService>
        where TGetItemsQueryDto : IGetItemsQuery<TResponseDto>
        where TResponseDto : class
        where TDbService : IDbService
    {
        protected GetAllItemsQueryHandler(
            ILogger<GetAllItemsQueryHandler<TGetItemsQueryDto, TResponseDto, TDbService>> logger,
            IMapper mapper,
            TDbService dbService)
            : base(logger, mapper, dbService) { }

        protected override async Task<Result<IReadOnlyList<IEntity>>> DoActionAsync(CancellationToken cancellationToken)
        {
            // The service is typed only as IDbService, so read support is checked at run time; a
            // service lacking IDbServiceRead<IEntity> yields a failure Result rather than an
            // exception.
            if (DbService is not IDbServiceRead<IEntity> readService)
                return Result.Failure<IReadOnlyList<IEntity>>(
                    BaseDbServiceError.NonReadableService());
            // AsNoTracking is taken from the base handler; the async sequence is fully buffered
            // into a read-only list before success is returned.
            IReadOnlyList<IEntity> items =
                await readService.GetAllAsync(AsNoTracking, cancellationToken).ToReadOnlyList(cancellationToken);
            return Result.Success(items);
        }
    }
}
