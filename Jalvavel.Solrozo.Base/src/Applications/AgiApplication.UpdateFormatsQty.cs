/*
 * Adds each plate nesting's stock plate quantities onto the format item whose name equals the
 * plate's format identifier, reading the formats through runtime-bound dynamic access.
 */
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.Base.Applications
{
    internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication
    {
        #region methods

        protected void UpdateFormatsQty(object agiNestings, List<PlateNesting> plateNestings)
        {
            dynamic agiNestingsDynamic = agiNestings;
            // A null or empty list leaves every format unchanged.
            if (plateNestings != null && plateNestings.Count > 0)
            {
                foreach (var plateNesting in plateNestings)
                {
                    foreach (var agiNesting in agiNestingsDynamic.Formats.Items)
                    {
                        if (agiNesting.Name == plateNesting.FormatIdentifier)
                        {
                            dynamic fornitureDynamic = agiNesting;
                            // Accumulates rather than overwrites, so a format with quantity 3
                            // matched by a plate of quantity 2 ends at 5.
                            fornitureDynamic.Quantity += plateNesting.StockPlate.Quantity;
                            fornitureDynamic.UsedQuantity += plateNesting.StockPlate.UsedQuantity;
                            // Only the first item with a matching name is updated; later
                            // duplicates are skipped.
                            break;
                        }
                    }
                }
            }
        }
        #endregion

    }
}
