/*
 * Provides the HTTP endpoint for adding a stock article. It plugs the add command, the stored data
 * DTO and the result DTO into the shared AddEndpoint base, which gets the backend, logger and HTTP
 * context accessor.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.Add;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Add;

namespace Jalvavel.Stock.Application.StockArticles.Endpoints.Add;

public class AddStockArticleEndpoint(
    IBackend backend,
    ILogger<AddStockArticleEndpoint> logger,
    IHttpContextAccessor httpContextAccessor
) : AddEndpoint<AddStockArticleCommandDto, DataStockArticleDto, StockArticleDto>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// The base class receives "article" as its entity name.
    /// </summary>
    protected override string EntityName => "article";
}
