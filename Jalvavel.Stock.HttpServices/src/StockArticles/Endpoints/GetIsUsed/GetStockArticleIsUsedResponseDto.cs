using Jalvavel.Stock.HttpServices.StockArticles.Dto;
using System.ComponentModel;

namespace Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetIsUsed
{
    /// <summary>
    /// Response dto for the request to get the is used of a stock article
    /// </summary>
    /// <param name="UsedType">The used type for the specified stock article id.</param>
    public sealed record GetStockArticleIsUsedResponseDto(
        [property: Description("Used type of a stock article.")]
        StockArticleUsedTypeDto UsedType)
    {
        /// <summary>
        /// Creates a response with an unknown used type.
        /// </summary>
        public GetStockArticleIsUsedResponseDto()
            : this(StockArticleUsedTypeDto.Unknown)
        {
        }
    }
}
