/*
 * Holds nesting stocks, supporting copying and lookup of a given stock.
 */
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.Optimizing
{
    public class NestingStocks : Cam3DList<NestingStock>
    {
        /// <summary>
        /// Builds a new list on each access, so changes to it leave this collection unchanged.
        /// </summary>
        public override List<NestingStock> Items => new List<NestingStock>(this);

        public NestingStocks() : base(ItemType.NestingStock)
        {
        }

        //------------------------------------------------------------------------------
        public NestingStocks(NestingStocks clone)
          : base(clone)
        {
            // Adds a clone of each source stock rather than the stock itself.
            for (int i = 0; i < clone.Count; i++)
                Add((NestingStock)clone[i].Clone());
        }

        public override object Clone()
        {
            return new NestingStocks(this);
        }

        public NestingStock FindItem(NestingStock stock)
        {
            foreach (NestingStock s in this)
            {
                // Uses ==, reference equality unless NestingStock overloads it; no match yields
                // null.
                if (s == stock)
                    return s;
            }
            return null;
        }
    }
}
