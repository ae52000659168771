/*
 * Reports a feedback bar stock status for one pair of FfcId and BarId.
 */
using ZalneBex.Enums.Feedback;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IAutoStockOutputResult: ILogicObject
    {
        int FfcId { get; set; }

        int BarId { get; set; }

        FeedbackBarStockStatus Status { get; set; }
    }
}
