using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using NormeLin.Services.DataBase;

namespace NormeLin.Application;

// Written for the build: the reads of the generic query handlers, which no piece of this part holds; written as
// the sibling handlers of the stock application layer (118) hold them.

public abstract partial class GetItemByIdQueryHandler<TGetByIdQueryDto, TResponseDto, TDbService, TDomainLink>
{
    /// <summary>
    /// The item of the id, mapped to the response DTO; the service's failure (not found ...) is passed on.
    /// </summary>
    protected override async Task<Result<TResponseDto>> GetResult(TGetByIdQueryDto query, CancellationToken cancellationToken)
    {
        var result = await DbService.GetById(query.Id, cancellationToken);
        return result.IsSuccess ? Result.Success(Mapper.Map<TResponseDto>(result.Value)) : Result.Failure<TResponseDto>(result.Error);
    }
}

public abstract partial class GetItemsByIdsQueryHandler<TGetItemsByIdsQueryDto, TResponseDto, TDbService, TDomainLink>
{
    /// <summary>
    /// The items of the ids that exist, mapped to response DTOs.
    /// </summary>
    protected override async Task<Result<ItemsResponseDto<TResponseDto>>> GetResult(TGetItemsByIdsQueryDto query, CancellationToken cancellationToken)
        => (await DbService.GetByIds(query.Ids, cancellationToken)).ToItemsResponseDto(Mapper.Map<TResponseDto>);
}

public abstract partial class GetAllItemsQueryHandler<TGetAllItemsQueryDto, TResponseDto, TDbService, TDomainLink>
{
    /// <summary>
    /// Every item, mapped to response DTOs.
    /// </summary>
    protected override async Task<Result<ItemsResponseDto<TResponseDto>>> GetResult(TGetAllItemsQueryDto query, CancellationToken cancellationToken)
        => (await DbService.GetAll(cancellationToken)).ToItemsResponseDto(Mapper.Map<TResponseDto>);
}
