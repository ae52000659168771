/*
 * Holds cutting nestings in a Cam3D list tagged as the cutting nesting item type; the copy
 * constructor adds a clone of each source element, and FindItem looks up an element matching a
 * given nesting.
 */
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Optimizing;

namespace ValvoNia.Cad.Cam3D.Optimizing
{
    public class CuttingNestings : Cam3DList<CuttingNesting>
    {
        /// <summary>
        /// Builds a new list on every read, so adding to or removing from it leaves this collection
        /// unchanged.
        /// </summary>
        public override List<CuttingNesting> Items => new List<CuttingNesting>(this);
        public CuttingNestings() :base(ItemType.CuttingNesting)
        {
        }

        public CuttingNestings(CuttingNestings clone) : base(clone)
        {
            for (int i = 0; i < clone.Count; i++)
            {
                Add((CuttingNesting)clone[i].Clone());
            }
        }

        public override object Clone()
        {
            return new CuttingNestings(this);
        }

        public CuttingNesting FindItem(CuttingNesting cutting)
        {
            foreach (CuttingNesting i in this)
            {
                // Matching uses the == operator on the two nestings.
                if (i == cutting)
                {
                    return i;
                }
            }
            // Reached when the list is empty or nothing matches.
            return null;

        }
    }
}
