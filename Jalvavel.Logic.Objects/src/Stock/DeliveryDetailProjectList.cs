using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{

    /// <summary>
    /// List of the project shares of delivery details, in the order they were added.
    /// </summary>
    public class DeliveryDetailProjectList : List<IDeliveryDetailProject>
    {
    }
}
