/*
 * Specializes the generic update-by-id endpoint for stock articles by fixing the command, data and
 * result DTO types and forwarding the backend, logger and HTTP context accessor to the base
 * constructor.
 */
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Services.Template;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.Messaging;
using Microsoft.AspNetCore.Http.HttpResults;
using GarteVia.Core.SqlData.Extensions;
using GarteVia.Core.Extensions;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Update;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;

namespace Jalvavel.Stock.Application.StockArticles.Endpoints.Update;

public class UpdateStockArticleEndpoint(
    IBackend backend,
    ILogger<UpdateStockArticleEndpoint> logger,
    IHttpContextAccessor httpContextAccessor) : UpdateByIdEndpoint<UpdateStockArticleCommandDto, DataStockArticleDto, StockArticleDto>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// This override is protected, unlike the public one in the template endpoint, because the base
    /// declares it with that access; the value is the same "StockArticles" string.
    /// </summary>
    protected override string EntityName => "StockArticles";
}
