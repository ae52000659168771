using GarteVia.Core.Messaging;

namespace Jalvavel.Stock.Services.DataBase.StockArticles;

/// <summary>
/// What the service's pieces call and whose body did not come with the commit and cannot be worked out.
/// </summary>
public partial class DbStockArticleService
{
    /// <summary>
    /// Called only by the ValidateAsync overload that has no list of articles and that nothing calls; from
    /// expandLinks alone there is nothing to tell which articles it gives.
    /// </summary>
    private Result<IReadOnlyList<StockArticleLink>> Filter(StockArticleLink.ExpandLinks? expandLinks)
        => throw new NotSupportedException("DbStockArticleService.Filter: its body did not come with the commit");
}
