using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using ZalneBex.Core;

namespace GarteVia.Core.SqlData.Endpoints.GetItemById;

/// <summary>
/// The GetById piece, which no file holds: Handle maps what it returns.
/// </summary>
public abstract partial class GetItemByIdQueryHandler<TGetByIdQueryDto, TResponseDto, TService>
{
    /// <summary>
    /// Reads the entity of the query's Id from the service; an unknown Id is an EntityNotFound failure.
    /// </summary>
    protected virtual async Task<Result<IIdEntity>> GetById(TGetByIdQueryDto query, CancellationToken cancellationToken)
    {
        IIdEntity? entity = await DbService.GetByIdAsync(query.Id, false, cancellationToken)
            .FirstOrDefaultAsync(cancellationToken);

        return entity == null
            ? Result.Failure<IIdEntity>(BaseDbServiceError.EntityNotFound(query.Id))
            : Result.Success(entity);
    }
}
