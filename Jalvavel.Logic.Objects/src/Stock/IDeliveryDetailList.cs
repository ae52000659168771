using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{

    /// <summary>
    /// List of delivery details, as the repositories and mappers pass them.
    /// </summary>
    public interface IDeliveryDetailList : IList<IDeliveryDetail>
    {
    }
}
