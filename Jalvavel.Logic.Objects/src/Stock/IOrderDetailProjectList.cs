using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{

    /// <summary>
    /// List of the project shares of order details, as the order repository saves them.
    /// </summary>
    public interface IOrderDetailProjectList : IList<IOrderDetailProject>
    {
    }
}
