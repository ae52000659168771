/*
 * Orders project items paired with their GUID rows, so a list of them can be sorted. Each
 * ProjectItemRow holds one item and a list of GUID rows. CompareTo ranks two rows first by the
 * item's HaveMatrix flag, then by the sum and then the minimum of the InternalGuid values that
 * GetIntDwgNoVal gathers from each GuidList.
 */
using System;
using System.Collections.Generic;

namespace NormeLin.Plm
{
    public abstract class ProjectItemRow<TItem, TGuid>: IComparable<ProjectItemRow<TItem, TGuid>>
        where TItem : Row, IProjectItem
        where TGuid : Row, IProjectGuidItem

    {
        private  TItem _item;
        private readonly List<TGuid> _guidList;

        public TItem Item
        {
            get { return _item; }
        }

        public List<TGuid> GuidList
        {
            get { return _guidList; }
        }

        public ProjectItemRow(TItem item)
        {
            _item = item;
            _guidList = new List<TGuid>();
        }

        /// <summary>
        /// Walks the GUID list once, keeping a running sum and minimum of the InternalGuid values;
        /// an empty list gives sum 0 and min int.MaxValue.
        /// </summary>
        private void GetIntDwgNoVal(out int sum, out int min)
        {
            int parsedVal;
            min = int.MaxValue;
            sum = 0;

            foreach (var x in this._guidList)
            {
                parsedVal = (int)x.InternalGuid.Value;

                if (parsedVal < min)
                    min = parsedVal;
                sum += parsedVal;
            }


        }
        public int CompareTo(ProjectItemRow<TItem, TGuid> other)
        {
            if (other == null)
                return 1;

            // Items without a matrix sort before items with one.
            if (other._item.HaveMatrix && !_item.HaveMatrix)
                return -1;
            if (!other._item.HaveMatrix && _item.HaveMatrix)
                return 1;

            other.GetIntDwgNoVal(out var otherSum, out var otherMin);
            this.GetIntDwgNoVal(out var thisSum, out var thisMin);


            // A non-zero sum sorts before a zero sum, and otherwise smaller sums come first; for
            // example sums 5, 0 and 3 order as 3, 5, 0.
            if (otherSum == 0 && thisSum != 0)
                return -1;
            if (otherSum != 0 && thisSum == 0)
                return 1;

            if (otherSum > thisSum)
                return -1;
            if (otherSum < thisSum)
                return 1;

            // Minimums break ties on sum by the same rule: non-zero before zero, then ascending.
            if (otherMin == 0 && thisMin != 0)
                return -1;
            if (otherMin != 0 && thisMin == 0)
                return 1;

            if (otherMin > thisMin)
                return -1;
            if (otherMin < thisMin)
                return 1;
            return 0;
        }
    }
}
