using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Handlers;
using GarteVia.Core.SqlData.Handlers.GetAll;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetAll;
using Jalvavel.Stock.Services.DataBase.StockArticles;

namespace Jalvavel.Stock.Application.StockArticles.Endpoints.GetAll;

public class GetAllStockArticleHandler(
    ILogger<GetAllStockArticleHandler> logger,
    IMapper mapper,
    IDbStockArticleService dbService
) : GetAllItemsQueryHandler<
    GetAllStockArticleQueryDto,
    StockArticleDto,
    IDbStockArticleService,
    StockArticleLink
>(logger, mapper, dbService)
{
    protected override async Task<Result<ItemsResponseDto<StockArticleDto>>> HandleRequest(
        GetAllStockArticleQueryDto query,
        CancellationToken cancellationToken)
    {
        var articleLinksResult = await dbService.GetAllStockArticleDataAsync(cancellationToken);
        return Result<ItemsResponseDto<StockArticleDto>>.Failure(articleLinksResult.Messages);
    }
}
