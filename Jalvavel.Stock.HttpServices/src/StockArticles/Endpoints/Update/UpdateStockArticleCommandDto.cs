using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;
using System.ComponentModel;

namespace Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Update
{
    /// <summary>
    /// Represents a command to update a stock article.
    /// </summary>
    /// <param name="Id">The id to update.</param>
    /// <param name="CompanyId">The id of the company.</param>
    /// <param name="SkipUpdateStockArticles">Indicates to not update properties of stock articles but the thresholds.</param>
    /// <param name="Data">The data of the stock article to update.</param>
    public record UpdateStockArticleCommandDto(
        int Id,
        [property: FromQuery(Name = "companyId")]
        [property: Description("Indicates the company Id to update thresholds.")]
        int CompanyId,
        [property: FromQuery(Name = "skipUpdateStockArticles")]
        [property: Description("Indicates to not update stock articles properties, only update thresholds list.")]
        bool SkipUpdateStockArticles,
        DataStockArticleDto Data)
        : BaseIdUpdateCommandDto<StockArticleDto, DataStockArticleDto>(Id, Data)
    {
        /// <summary>
        /// Creates an empty command.
        /// </summary>
        public UpdateStockArticleCommandDto()
            : this(0, -1, false, new DataStockArticleDto())
        {
        }
    }
}
