using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Messaging;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetIsUsed
{
    /// <summary>
    /// A query to get the stock article used type.
    /// </summary>
    /// <param name="Id">Id of the stock article.</param>
    public sealed record GetStockArticleIsUsedQueryDto(int Id)
        : IQuery<GetStockArticleIsUsedResponseDto>
    {
        /// <summary>
        /// Id of the stock article.
        /// </summary>
        [FromRoute(Name = "id")]
        [Description("Stock article Id.")]
        public required int Id { get; init; } = Id;

        /// <summary>
        /// Creates an empty query.
        /// </summary>
        public GetStockArticleIsUsedQueryDto()
            : this(0)
        {
        }
    }
}
