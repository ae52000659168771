namespace ZalneBex.Default.Entities.Common.Treatment;

/// <summary>
/// Written here: no part held it. Result shapes of the treatment queries.
/// </summary>
public class TreatmentResults
{
    /// <summary>
    /// A stock article with the name of one of its treatments.
    /// </summary>
    public sealed record ForStockArticle(int StockArticleId, string TreatmentName)
    {
        public ForStockArticle() : this(0, null!)
        {
        }
    }
}
