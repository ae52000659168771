/*
 * Declares the get-by-id endpoint for stock articles by closing GetItemByIdEndpoint over the by-id
 * query and article DTO types; only the constructor and the entity name are supplied here.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetItemById;

using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetById;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;

namespace Jalvavel.Stock.Application.StockArticles.Endpoints.GetById;

public class GetStockArticleByIdEndpoint : GetItemByIdEndpoint<GetStockArticleByIdQueryDto, StockArticleDto>
{
    public GetStockArticleByIdEndpoint(
        IBackend backend,
        ILogger<GetStockArticleByIdEndpoint> logger,
        IHttpContextAccessor httpContextAccessor
    ) : base(backend, logger, httpContextAccessor)
    {
    }

    /// <summary>
    /// Holds the same value as the get-all endpoint, so the two stay consistent.
    /// </summary>
    protected override string EntityName => "StockArticle";
}
