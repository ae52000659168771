/*
 * Request to add a stock article: the company id is read from the "companyId" query string, and
 * the article data is handed to the base add command.
 */
using Microsoft.AspNetCore.Mvc;

using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.Add;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;

using System.ComponentModel;

namespace Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Add;

public sealed record AddStockArticleCommandDto(int CompanyId, DataStockArticleDto Data)
    : BaseAddCommandDto<StockArticleDto, DataStockArticleDto>(Data)
{
    [FromQuery(Name = "companyId")]
    [Description("Indicates the company id to add thresholds to.")]
    public int CompanyId { get; set; } = CompanyId;

    /// <summary>
    /// Defaults to company id -1 and article data with every field null.
    /// </summary>
    public AddStockArticleCommandDto()
        : this(-1, new())
    {
    }
}
