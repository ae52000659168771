using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{

    /// <summary>
    /// List of the project shares of order details, in the order they were added.
    /// </summary>
    public class OrderDetailProjectList : List<IOrderDetailProject>, IOrderDetailProjectList
    {
    }
}
