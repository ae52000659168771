/*
 * Adds two derived values to the stock item; each flattens every group's details and takes the
 * first detail whose localization key matches a fixed key.
 */
using Jalvavel.Hmi.Models;
using ValvoNia.Base.Extensions;
using System.Linq;

namespace Jalvavel.Hmi.Gateway.Model
{
    public partial class LinearNestingStockItem {
        /// <summary>
        /// Gives NaN when no detail matches or the matched value converts to null.
        /// </summary>
        internal double Length => Groups
            .SelectMany(g => g.Details)
            .Where(a => a.LocalizationKey == ft.cle(25503))
            .Select(a => a?.Value?.CurrentValue.ToDoubleNullable())
            .FirstOrDefault() ?? double.NaN;

        /// <summary>
        /// Gives -1 when no detail matches or its CurrentValueId is null.
        /// </summary>
        public int ProgarlaVel => Groups
            .SelectMany(g => g.Details)
            .Where(a => a.LocalizationKey == ft.cle(25465))
            .Select(a => a?.Value?.CurrentValueId)
            .FirstOrDefault() ?? -1;
    }
}
