/*
 * Carries a name and an optional profile id as one immutable value.
 */
namespace Jalvavel.Stock.Services.DataBase.StockArticles;

public class StockArticleResults
{
    public readonly record struct ForStorageThreshold(
        string Name,
        int? ProfileId);
}
