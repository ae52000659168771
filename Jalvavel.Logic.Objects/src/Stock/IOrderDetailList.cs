using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{

    /// <summary>
    /// List of order details, as the repositories and mappers pass them.
    /// </summary>
    public interface IOrderDetailList : IList<IOrderDetail>
    {
    }
}
