using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;

namespace Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetTemplate
{
    /// <summary>
    /// A query that gets the template of the Stock article DTO.
    /// </summary>
    public sealed record GetStockArticleTemplateQueryDto()
        : ITemplateQuery<DataStockArticleDto>;
}
