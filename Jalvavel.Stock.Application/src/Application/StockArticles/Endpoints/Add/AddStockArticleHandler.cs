/*
 * Handles the add-stock-article command. The command's data is mapped to a StockArticleLink and
 * saved through the database service's AddWithRules under the command's company id. The first link
 * that comes back is mapped to a StockArticleDto.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData;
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
    protected override async Task<Result<StockArticleDto>> ExecuteCommand(
        AddStockArticleCommandDto command,
        CancellationToken cancellationToken)
    {
        // The one mapped link goes in a one-element collection because AddWithRules takes a
        // collection of links.
        var articleLinksResult = await DbService.AddWithRules([Mapper.Map<StockArticleLink>(command.Data)], command.CompanyId, cancellationToken);
        // Only one link was sent, so the result is built from the first returned entry.
        return articleLinksResult.ToResultFirst(Mapper.Map<StockArticleDto>);
    }
}
