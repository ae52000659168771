using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Helper;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData;
using GarteVia.Core.SqlData.Exceptions;
using GarteVia.Core.SqlData.Handlers;
using GarteVia.Core.SqlData.Handlers.Add;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Add;
using Jalvavel.Stock.Services;
using Jalvavel.Stock.Services.DataBase.StockArticles;

namespace Jalvavel.Stock.Application.StockArticles.Endpoints.Add;

public class AddStockArticleHandler(
    ILogger<AddStockArticleHandler> logger,
    IMapper mapper,
    IDbStockArticleService dbService
) : AddCommandHandler<AddStockArticleCommandDto, StockArticleDto, IDbStockArticleService, DataStockArticleDto>(logger,
    mapper, dbService)
{
    protected override async Task<Result<StockArticleDto>> HandleRequest(
        AddStockArticleCommandDto command,
        CancellationToken cancellationToken)
    {
        var articleLinksResult = await dbService.GetAllStockArticleDataAsync(cancellationToken);
        return Result<StockArticleDto>.Failure(articleLinksResult.Messages);
    }
}
