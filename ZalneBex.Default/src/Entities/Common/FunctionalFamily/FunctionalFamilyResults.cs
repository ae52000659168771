namespace ZalneBex.Default.Entities.Common.FunctionalFamily;

/// <summary>
/// Written here: no part held it. Result shapes of the functional family queries.
/// </summary>
public class FunctionalFamilyResults
{
    /// <summary>
    /// A stock article with the functional family it belongs to.
    /// </summary>
    public sealed record ForStockArticle(int StockArticleId, int FunctionalFamilyId, string FunctionalFamilyName)
    {
        public ForStockArticle() : this(0, 0, null!)
        {
        }
    }
}
