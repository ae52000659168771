/*
 * Extends the dimensions with an article id and object, tracking, quantity, location and
 * description.
 */
using Jalvavel.Logic.Objects.Base;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IStockInfoBase : IStockDimension
    {
        int StockArticleId { get; set; }
        IStockArticle StockArticle { get; set; }
        ITracking Tracking { get; set; }
        double Quantity { get; set; }
        ILocation Location { get; set; }
        string Description { get; set; }
    }
}
