using Microsoft.Extensions.Logging;

using AutoMapper;

using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetItemById;


using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetById;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;

using Jalvavel.Stock.Services.DataBase.StockArticles;

namespace Jalvavel.Stock.Application.StockArticles.Endpoints.GetById;

/// <summary>
/// Answers the article of the query's id; StockArticleLink is the type it works with before
/// mapping to StockArticleDto.
/// </summary>
public class GetStockArticleByIdHandler :
    GetItemByIdQueryHandler<
        GetStockArticleByIdQueryDto,
        StockArticleDto,
        IDbStockArticleService,
        StockArticleLink
    >
{
        public GetStockArticleByIdHandler(
        ILogger<GetStockArticleByIdHandler> logger,
        IMapper mapper,
        IDbStockArticleService service
    ) : base(logger, mapper, service)
    {
    }

    /// <summary>
    /// Reads the article with the company, links and additional properties the query asks for (the names
    /// of its profile, material ... come from the data back-end's view).
    /// </summary>
    protected override async Task<Result<StockArticleDto>> GetResult(GetStockArticleByIdQueryDto query, CancellationToken cancellationToken)
    {
        var result = await DbService.GetById(query.Id, query.CompanyId, Mapper.Map<StockArticleLink.ExpandLinks?>(query.ExpandLinks),
            Mapper.Map<StockArticleLink.AdditionalProperties?>(query.AdditionalProperties), cancellationToken);
        return result.IsSuccess ? Result.Success(Mapper.Map<StockArticleDto>(result.Value)) : Result.Failure<StockArticleDto>(result.Error);
    }
}
