using System;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class PurchaseRequestService
    {
        /// <summary>
        /// The item name that the dimension checks of the request lines put in their messages, as
        /// BookingService names its bookings "Booking".
        /// </summary>
        private const string ErrorDimensionMessage = "PurchaseRequestDetail";
    }

    /// <summary>
    /// Names of the base configuration parameters that PreparePurchaseRequests loads, from another
    /// version; their names in the parameter table did not come with the commit.
    /// </summary>
    internal static class SpConst
    {
        internal static string BASE_CONFIGS_COMPONENT_COST_GROUP_NOT
        {
            get { throw new NotSupportedException("SpConst.BASE_CONFIGS_COMPONENT_COST_GROUP_NOT: its parameter name did not come with the commit"); }
        }

        internal static string BASE_CONFIGS_COMPONENT_REPROCESS_COST_GROUP_NOT
        {
            get { throw new NotSupportedException("SpConst.BASE_CONFIGS_COMPONENT_REPROCESS_COST_GROUP_NOT: its parameter name did not come with the commit"); }
        }
    }
}
