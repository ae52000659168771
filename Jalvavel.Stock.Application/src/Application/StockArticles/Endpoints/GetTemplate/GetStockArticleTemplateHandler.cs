/*
 * Binds the generic template query handler to the stock article query, data and response types,
 * adding no behaviour of its own, so all handling comes from the base built with the logger,
 * mapper and template service.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using GarteVia.Core.SqlData.Services.Template;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetTemplate;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;

namespace Jalvavel.Stock.Application.StockArticles.Endpoints.GetTemplate;

public class GetStockArticleTemplateHandler(
    ILogger<GetTemplateQueryHandler<GetStockArticleTemplateQueryDto, DataStockArticleDto, TemplateResponseDto<DataStockArticleDto>>> logger,
    IMapper mapper,
    ITemplateService templateService) :
    GetTemplateQueryHandler<
        GetStockArticleTemplateQueryDto,
        DataStockArticleDto,
        TemplateResponseDto<DataStockArticleDto>>(logger, mapper, templateService)
{
}
