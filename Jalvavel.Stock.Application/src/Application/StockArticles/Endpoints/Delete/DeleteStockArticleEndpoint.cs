/*
 * Provides the HTTP endpoint for deleting a stock article by id. It puts the delete command DTO on
 * the shared DeleteByIdEndpoint base.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Delete;

namespace Jalvavel.Stock.Application.StockArticles.Endpoints.Delete;

public class DeleteStockArticleEndpoint(
    IBackend backend,
    ILogger<DeleteStockArticleEndpoint> logger,
    IHttpContextAccessor httpContextAccessor
) : DeleteByIdEndpoint<DeleteStockArticleCommandDto>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// "article" is the same entity name the add endpoint uses.
    /// </summary>
    protected override string EntityName => "article";
}
