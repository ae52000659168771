/*
 * Plain result holder implementing IAutoStockOutputResult: it pairs two integer keys with a
 * FeedbackBarStockStatus, all freely settable.
 */
using ZalneBex.Enums.Feedback;

namespace Jalvavel.Logic.Objects.Stock
{

    /// <summary>
    /// IAutoStockOutputResult interface implementation
    /// </summary>
    public class AutoStockOutputResult : IAutoStockOutputResult
    {
        public int FfcId { get; set; }

        public int BarId { get; set; }

        public FeedbackBarStockStatus Status { get; set; }
    }
}
