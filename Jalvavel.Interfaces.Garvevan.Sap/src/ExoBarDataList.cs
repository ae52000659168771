/*
 * Holds a list of bar details and totals their Qty values; an empty list sums to zero.
 */
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    internal class ExoBarDataList : List<ExoBarData>
    {
        internal int SumQty
        {
            get { 
                return this.Sum(i => i.Qty); 
            }
        }
    }
}
