/*
 * Holds hole tools as a set in which equal tools merge: adding a tool already present adds its
 * Quantity and trusquins to the stored tool, and removing subtracts Quantity and drops the tool at
 * zero or below. The copying constructor filters, copies and optionally scales each tool before
 * merging, so copies that compare equal collapse into one. Two lists compare by membership and, on
 * request, by trusquins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D;

namespace NormeLin.Plm.Nestdet
{
    public class HoleToolList : HashSet<HoleTool>
    {
        public HoleToolList()
        {
        }

        /// <summary>
        /// Throws on a null source. Tools rejected by predicate are skipped before copying, and
        /// multiplyQuantity scales each copy: Quantity 4 with multiplyQuantity 3 becomes 12.
        /// </summary>
        public HoleToolList(
            HoleToolList holeToolList,
            PartPlane? partPlane = null,
            int? multiplyQuantity = null,
            Func<HoleTool, bool> predicate = null)
        {
            if (holeToolList == null)
                throw new ArgumentNullException("holeToolList");

            foreach (HoleTool item in holeToolList)
            {
                if (predicate != null && !predicate(item))
                    continue;

                HoleTool curCopy = item.Copy(partPlane);
                if (multiplyQuantity.HasValue)
                    curCopy.Quantity = curCopy.Quantity*multiplyQuantity.Value;

                CustomUnionWith(new[] { curCopy });
            }
        }

        public HoleToolList Copy(
            PartPlane? partPlane = null,
            int? multiplyQuantity = null,
            Func<HoleTool, bool> predicate = null)
        {
            return new HoleToolList(this, partPlane, multiplyQuantity, predicate);
        }

        public void CustomUnionWith(IEnumerable<HoleTool> otherList)
        {
            if (otherList == null)
                throw new ArgumentNullException("otherList");

            foreach (HoleTool otherItem in otherList)
            {
                HoleTool item;
                // When an equal tool is already stored, that stored instance absorbs the quantity
                // and trusquins. Otherwise the given object itself is added, not a copy, so later
                // merges modify the caller's instance.
                if (TryGetValue(otherItem, out item))
                {
                    item.Quantity += otherItem.Quantity;
                    item.AddTrusquin(otherItem.GetTrusquin());
                }
                else
                    Add(otherItem);
            }
        }

        public void CustomRemove(IEnumerable<HoleTool> otherList)
        {
            if (otherList == null)
                throw new ArgumentNullException("otherList");

            foreach (HoleTool otherItem in otherList)
            {
                HoleTool item;
                if (TryGetValue(otherItem, out item))
                {
                    // Tools absent from the set are ignored and trusquins are not taken away. For
                    // example, stored 5 minus 3 leaves 2, while minus 5 or more removes the tool.
                    item.Quantity -= otherItem.Quantity;

                    if (item.Quantity <= 0)
                        Remove(item);
                }
            }
        }

        /// <summary>
        /// An empty list passes. The check fails at the first tool holding more than maxValue
        /// trusquins.
        /// </summary>
        public bool CheckTrusquinMax(int maxValue)
        {
            foreach (HoleTool item in this)
                if (item.GetTrusquinCount() > maxValue)
                    return false;

            return true;
        }

        public bool IsEqualTo(HoleToolList holeTools, bool checkTrusquin)
        {
            bool retVal = true;

            // IsEqualTo itself compares no quantities, and a null holeTools throws; CompareTools
            // handles nulls. Two empty lists are equal.
            if (Count != holeTools.Count)
            {
                retVal = false;
            }
            else if (Count > 0)
            {
                foreach (HoleTool item in this)
                {
                    HoleTool otherItem = null;
                    if (!holeTools.TryGetValue(item, out otherItem))
                    {
                        retVal = false;
                        break;
                    }

                    if (checkTrusquin)
                    {
                        int countA, countB;
                        HoleTool item2;

                        // The other tool is copied so that adding this tool's trusquins leaves it
                        // untouched. If the count grows, this tool has a trusquin the other lacks.
                        // Extra trusquins on the other side are not detected.
                        item2 = otherItem.Copy();
                        countA = item2.GetTrusquinCount();
                        item2.AddTrusquin(item.GetTrusquin());
                        countB = item2.GetTrusquinCount();

                        if (countA != countB)
                        {
                            retVal = false;
                            break;
                        }
                    }
                }
            }

            return retVal;
        }

        public static bool CompareTools(HoleToolList holeTools1, HoleToolList holeTools2, bool checkTrusquin)
        {
            if (holeTools1 == null && holeTools2 == null)
                return true;
            else if (holeTools1 == null && holeTools2 != null)
                return false;
            else if (holeTools1 != null && holeTools2 == null)
                return false;
            else
                return holeTools1.IsEqualTo(holeTools2, checkTrusquin);
        }
    }
}
