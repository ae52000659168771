using Microsoft.Extensions.Logging;

using AutoMapper;

using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetItemById;


using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetById;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;

using Jalvavel.Stock.Services.DataBase.StockArticles;

namespace Jalvavel.Stock.Application.StockArticles.Endpoints.GetById;

/// <summary>
/// The base handler does the lookup and mapping; StockArticleLink is the type it works with before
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
    /// <summary>
    /// No overrides, so behaviour is entirely inherited from the generic base.
    /// </summary>
    public GetStockArticleByIdHandler(
        ILogger<GetStockArticleByIdHandler> logger,
        IMapper mapper,
        IDbStockArticleService service
    ) : base(logger, mapper, service)
    {
    }
}
