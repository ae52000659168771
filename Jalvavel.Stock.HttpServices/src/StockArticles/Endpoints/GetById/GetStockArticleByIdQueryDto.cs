using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;
using System.ComponentModel;

namespace Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetById
{
    /// <summary>
    /// Represents a query dto for obtaining a stock article by id.
    /// </summary>
    /// <param name="Id">The stock article's Id.</param>
    /// <param name="CompanyId">For expand HasThresholds purpose, indicates the company Id.</param>
    /// <param name="ExpandLinks">The dto to indicate which links to expand.</param>
    /// <param name="AdditionalProperties">The dto to indicate which additional properties to include in each dto.</param>
    public sealed record GetStockArticleByIdQueryDto(
        int Id,
        [property: FromQuery(Name = "companyId")]
        [property: Description("Company Id to expand Has Thresholds.")]
        int? CompanyId = null,
        [property: FromQuery(Name = "expandLinks")]
        [property: Description("Indicates how to expand each stock article.")]
        StockArticleExpandLinksDto? ExpandLinks = null,
        [property: FromQuery(Name = "additionalProperties")]
        [property: Description("Indicates which properties to add to each stock article.")]
        StockArticleAdditionalPropertiesDto? AdditionalProperties = null)
        : BaseGetByIdQueryDto<StockArticleDto>(Id)
    {
        /// <summary>
        /// Creates an empty query.
        /// </summary>
        public GetStockArticleByIdQueryDto()
            : this(0, null, null, null)
        {
        }
    }
}
