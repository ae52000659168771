/*
 * Collects the shipment and package detail ids to reset and the feedback bar stocks to update
 * while stock movements are deleted.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Feedback;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IDeleteStockMovementManager
    {
        HashSet<int> ShipmentDetailIdToResetList { get; set; }

        HashSet<int> PackageDetailIdToResetList { get; set; }

        /// <summary>
        /// Keys are bar Id
        /// </summary>
        Dictionary<int, IFeedbackBarStock> FeedbackBarStockToUpdateList { set; get; }
    }
}
