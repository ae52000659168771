/*
 * Holds three collections for a stock movement deletion, all created empty in the constructor:
 * shipment detail ids, package detail ids, and feedback bar stock objects keyed by an int.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Feedback;
namespace Jalvavel.Logic.Objects.Stock
{
    internal class DeleteStockMovementManager : IDeleteStockMovementManager
    {
        /// <summary>
        /// Both id collections are HashSets, so adding an id that is already present stores it only
        /// once.
        /// </summary>
        public HashSet<int> ShipmentDetailIdToResetList { get; set; }

        public HashSet<int> PackageDetailIdToResetList { get; set; }

        public Dictionary<int, IFeedbackBarStock> FeedbackBarStockToUpdateList { get; set; }

        public DeleteStockMovementManager()
        {
            this.ShipmentDetailIdToResetList = new HashSet<int>();
            this.PackageDetailIdToResetList = new HashSet<int>();
            this.FeedbackBarStockToUpdateList = new Dictionary<int, IFeedbackBarStock>();
        }
    }
}
