namespace NormeLin.Services.DataBase.Products;

/// <summary>
/// Written here: the product service answers its stock-article read in this shape (the name and functional family of
/// each article's product, keyed by the article), which no part held; MaterialResults is its sibling.
/// </summary>
public class ProductResults
{
    public readonly record struct ForStockArticle(string? Name, int FunctionalFamilyId);
}
