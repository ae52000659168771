namespace ZalneBex.Default.Entities.Common.Painting;

/// <summary>
/// Written here: no part held it. Result shapes of the painting queries.
/// </summary>
public class PaintingResults
{
    /// <summary>
    /// A stock article with the name of its painting.
    /// </summary>
    public sealed record ForStockArticle(int StockArticleId, string PaintingName)
    {
        public ForStockArticle() : this(0, null!)
        {
        }
    }
}
