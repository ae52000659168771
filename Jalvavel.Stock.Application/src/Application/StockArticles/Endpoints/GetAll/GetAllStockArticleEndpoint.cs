/*
 * Declares the get-all endpoint for stock articles by closing GetAllItemsEndpoint over the query
 * and article DTO types; apart from the constructor and the entity name, everything is inherited.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;

using Jalvavel.Stock.HttpServices.StockArticles.Dto;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetAll;

namespace Jalvavel.Stock.Application.StockArticles.Endpoints.GetAll;

public class GetAllStockArticleEndpoint : GetAllItemsEndpoint<GetAllStockArticleQueryDto, StockArticleDto>
{
    public GetAllStockArticleEndpoint(
        IBackend backend,
        ILogger<GetAllStockArticleEndpoint> logger,
        IHttpContextAccessor httpContextAccessor
    ) : base(backend, logger, httpContextAccessor)
    {
    }

    /// <summary>
    /// Holds the same value as the get-by-id endpoint, so both stock article endpoints report one
    /// entity name.
    /// </summary>
    protected override string EntityName => "StockArticle";
}
