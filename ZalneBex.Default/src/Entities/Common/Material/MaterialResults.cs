namespace ZalneBex.Default.Entities.Common.Material;

/// <summary>
/// Written here: no part held it. Result shapes of the material queries.
/// </summary>
public class MaterialResults
{
    /// <summary>
    /// A stock article with the name of its material.
    /// </summary>
    public sealed record ForStockArticle(int StockArticleId, string MaterialName)
    {
        public ForStockArticle() : this(0, null!)
        {
        }
    }
}
