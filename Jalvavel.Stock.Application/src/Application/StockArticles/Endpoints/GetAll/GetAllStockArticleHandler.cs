/*
 * Answers the get-all stock articles query. Its filter ids and company id go to the database
 * service's GetAll, and the returned links become an items response of StockArticleDto.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetAll;
using Jalvavel.Stock.Services.DataBase.StockArticles;

namespace Jalvavel.Stock.Application.StockArticles.Endpoints.GetAll;

public class GetAllStockArticleHandler(
    ILogger<GetAllStockArticleHandler> logger,
    IMapper mapper,
    IDbStockArticleService dbService
) : GetAllItemsQueryHandler<
    GetAllStockArticleQueryDto,
    StockArticleDto,
    IDbStockArticleService,
    StockArticleLink
>(logger, mapper, dbService)
{
    protected override async Task<Result<ItemsResponseDto<StockArticleDto>>> GetResult(
        GetAllStockArticleQueryDto query,
        CancellationToken cancellationToken)
    {
        // The filters are passed by position, so their order must match GetAll's parameters. The
        // expand and additional-property options are first mapped to StockArticleLink's nullable
        // types.
        var articleLinksResult = await DbService.GetAll(query.ProfileId, query.MaterialId, query.TreatmentId, query.PaintingId, query.ProductId, query.PartId, query.CompanyId,
            Mapper.Map<StockArticleLink.ExpandLinks?>(query.ExpandLinks), Mapper.Map<StockArticleLink.AdditionalProperties?>(query.AdditionalProperties), cancellationToken);
        // Each returned link is mapped to a StockArticleDto.
        return articleLinksResult.ToItemsResponseDto(Mapper.Map<StockArticleDto>);
    }
}
