using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{

    /// <summary>
    /// List of order details, in the order they were added.
    /// </summary>
    public class OrderDetailList : List<IOrderDetail>, IOrderDetailList
    {
    }
}
