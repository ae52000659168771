/*
 * Reports whether an order was cleared and which order detail ids were cleared.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IClearOrderDetailResult
    {
        bool OrderCleared { get; set; }
        List<int> OrderDetailsCleared { get; set; }
    }
}
