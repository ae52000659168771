/*
 * Handles the stock article update command by mapping the body data to a StockArticleLink,
 * stamping it with the route id, and sending it as a one-element batch to the database service's
 * rule-aware update, then mapping the first returned link to a StockArticleDto.
 */
using AutoMapper;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;
using Microsoft.Extensions.Logging;
using static Jalvavel.Stock.Services.DataBase.StockArticles.StockArticleLink;
using Jalvavel.Stock.Services.DataBase.StockArticles;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using GarteVia.Core.SqlData.Dto;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Update;

namespace Jalvavel.Stock.Application.StockArticles.Endpoints.Update;
public class UpdateStockArticleHandler(
    ILogger<UpdateStockArticleHandler> logger,
    IMapper mapper,
    IDbStockArticleService dbService) :
    IdUpdateCommandHandler<
        UpdateStockArticleCommandDto,
        StockArticleDto,
        IDbStockArticleService,
        DataStockArticleDto>(logger, mapper, dbService)
{
    /// <summary>
    /// The id comes from the route; the article data and its thresholds from the body.
    /// </summary>
    protected override async Task<Result<StockArticleDto>> ExecuteCommand(UpdateStockArticleCommandDto command, CancellationToken cancellationToken)
    {
        var stockArticleLink = Mapper.Map<StockArticleLink>(command.Data);
        // This runs after the Map call, so the route id replaces any id the mapping produced.
        stockArticleLink.Id = command.Id;
        // The service takes a collection, so the single link is wrapped in a collection
        // expression; the company id and skip flag pass through unchanged.
        var articleLinksResult = await DbService.UpdateWithRules([stockArticleLink], command.CompanyId, command.SkipUpdateStockArticles, cancellationToken);
        return articleLinksResult.ToResultFirst(Mapper.Map<StockArticleDto>);
    }
}
