using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// OrderStatusList interface.
    /// </summary>
    public interface IOrderStatusList : IList<IOrderStatus>
    {
    }
    /// <summary>
    /// Status history of an order, in the order the statuses were added.
    /// </summary>
    public class OrderStatusList : List<IOrderStatus>, IOrderStatusList
    {
    }
}
