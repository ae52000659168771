/*
 * Pairs a stock indicator kind with a main and a secondary numeric value.
 */
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface ISimpleIndicator : ILogicObject
    {
        StockIndicator Indicator { get; set; }
        double Main { get; set; }
        double Secondary { get; set; }
    }
}
