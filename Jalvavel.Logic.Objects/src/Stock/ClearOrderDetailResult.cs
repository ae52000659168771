/*
 * Result object reporting whether an order was cleared and which order detail keys were cleared.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{

    /// <summary>
    /// OrderDetailsCleared starts null until a caller assigns it.
    /// </summary>
    public class ClearOrderDetailResult : IClearOrderDetailResult
    {
        /// <summary>
        /// implements IClearOrderDetailResult
        /// </summary>
        public bool OrderCleared { get; set; }
        /// <summary>
        /// implements IClearOrderDetailResult
        /// </summary>
        public List<int> OrderDetailsCleared { get; set; }
    }
}
