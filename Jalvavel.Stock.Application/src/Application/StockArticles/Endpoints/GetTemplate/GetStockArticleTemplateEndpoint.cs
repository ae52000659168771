/*
 * Specializes the shared generic template endpoint for stock articles by fixing its query, data
 * and response DTO types and passing the injected backend, logger and HTTP context accessor
 * unchanged to the base constructor.
 */
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Services.Template;
using Microsoft.AspNetCore.Http.HttpResults;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.Extensions;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetTemplate;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;

namespace Jalvavel.Stock.Application.StockArticles.Endpoints.GetTemplate;

public class GetStockArticleTemplateEndpoint(
    IBackend backend,
    ILogger<GetStockArticleTemplateEndpoint> logger,
    IHttpContextAccessor httpContextAccessor) : GetTemplateEndpoint<GetStockArticleTemplateQueryDto, DataStockArticleDto, TemplateResponseDto<DataStockArticleDto>>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// The base class declares this member public, so the override must stay public as well.
    /// </summary>
    public override string EntityName => "StockArticles";
}
