/*
 * Pairs a tracking id with its validation error and related stock information.
 */
using ZalneBex.Enums.Stock;

namespace Jalvavel.Processes.Api.Model
{
    public class TrackingIdValidationResult
    {
        public string TrackingId { get; set; }
        public ValidationError ValidationError { get; set; }
        public StockInfo RelativeStockInfo { get; set; }
    }
}
