namespace Jalvavel.Logic
{
    using Jalvavel.Logic.Objects.Stock;

    public static partial class HelperStock
    {
        /// <summary>
        /// The amount of a quantity of this article at a price, after its valuation unit (no piece
        /// holds this form; StockMovementMapper calls it with the movement's quantity and price).
        /// No length, width or weight is given, so units that need them give 0.
        /// </summary>
        public static double GetStockArticleAmount(this IStockArticle stockArticle, double quantity, double? price)
        {
            return GetStockArticleAmount(quantity, stockArticle?.ValuationUnit?.Category, stockArticle?.ValuationUnit?.Coefficient, price, null, null, null);
        }
    }
}
