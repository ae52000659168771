using System.Collections.Generic;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class TrackingService
    {
        /// <summary>
        /// The locals that UpdateNestingStockHeatNumbers shares with its caller (a compiler state
        /// type of another version that no piece declares; nothing in this part calls the routine).
        /// </summary>
        private struct ei
        {
            public IHeatManager heatManager;
            public HashSet<int> trackingIds;
            public List<ITrackingDto> trackings;
        }
    }
}
