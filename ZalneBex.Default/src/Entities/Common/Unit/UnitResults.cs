/*
 * Holds result shapes for unit queries; for now, one nested record pairing a stock article id with
 * its valuation unit name.
 */
using ZalneBex.Default.Entities.Common.Product;
using ZalneBex.Default.Entities.Common.Unit;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Enums;

namespace ZalneBex.Default.Entities.Common.Unit;

public class UnitResults
{
    public UnitResults()
    {
    #region StockArticle functions

    }   // End of constructor.

    public sealed record ForStockArticle(int StockArticleId, string ValuationUnitName)
    {
        /// <summary>
        /// Allows creation without arguments; the name then stays null despite its non-nullable
        /// type.
        /// </summary>
        public ForStockArticle() : this(0, null!)
        {
        }
    }

    #endregion
}   // End of class.
