/*
 * Holds the result shapes for product queries, including a stock article record that pairs a stock
 * article id with a product name and a functional family id.
 */
namespace ZalneBex.Default.Entities.Common.Product
{
    public class ProductResults
    {
        public sealed record ForStockArticle(int StockArticleId, string ProductName, int FunctionalFamilyId)
        {
            /// <summary>
            /// Chains to the positional constructor, giving StockArticleId 0, a null ProductName
            /// and FunctionalFamilyId 0.
            /// </summary>
            public ForStockArticle() : this(0, null, 0)
            {
            }
        }
    }
}
