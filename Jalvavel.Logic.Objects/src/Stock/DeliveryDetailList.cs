using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{

    /// <summary>
    /// List of delivery details, in the order they were added.
    /// </summary>
    public class DeliveryDetailList : List<IDeliveryDetail>, IDeliveryDetailList
    {
    }
}
