/*
 * Answers whether one stock article is in use: GetResult asks the database service about a
 * single-id list, then MapResponse turns the returned id-to-usage dictionary into the response DTO
 * through AutoMapper.
 */
using Microsoft.Extensions.Logging;

using AutoMapper;

using GarteVia.Core.Messaging;
using GarteVia.Core.Extensions.Data;

using Jalvavel.Stock.HttpServices.StockArticles.Dto;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetIsUsed;

using Jalvavel.Stock.Lib.Enums;

using Jalvavel.Stock.Services.DataBase.StockArticles;

namespace Jalvavel.Stock.Application.StockArticles.Endpoints.GetIsUsed;

public class GetStockArticleIsUsedHandler :
    BaseDbDomainQueryHandler<
        GetStockArticleIsUsedQueryDto,
        GetStockArticleIsUsedResponseDto,
        IDbStockArticleService
    >
{
    public GetStockArticleIsUsedHandler(
        ILogger<GetStockArticleIsUsedHandler> logger,
        IMapper mapper,
        IDbStockArticleService dbService
    ) : base(logger, mapper, dbService)
    {
    }

    private GetStockArticleIsUsedResponseDto MapResponse(IReadOnlyDictionary<int, StockArticleUsedType> response)
    {
        // Takes the first entry because only one id is sent; on an empty dictionary FirstOrDefault
        // yields the default pair, whose default value is mapped.
        return new GetStockArticleIsUsedResponseDto(
            Mapper.Map<StockArticleUsedTypeDto>(response.FirstOrDefault().Value)
        );
    }

    protected override async Task<Result<GetStockArticleIsUsedResponseDto>> GetResult(
        GetStockArticleIsUsedQueryDto query,
        CancellationToken cancellationToken
    )
    {
        // The id is wrapped in a collection expression because the service takes a list of ids.
        Result<IReadOnlyDictionary<int, StockArticleUsedType>> result = await DbService.GetIsUsed([query.Id], cancellationToken);

        return result.ToResult(MapResponse);
    }
}
