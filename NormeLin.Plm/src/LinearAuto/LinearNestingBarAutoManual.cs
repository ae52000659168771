/*
 * Two orderings of LinearNestingBarAuto for sorting. Each Compare checks a fixed series of keys in
 * turn and returns at the first key where the bars differ. It returns 0 only when every key ties,
 * and neither checks x or y for null.
 */
using NormeLin.Plm.Production;
using System.Collections.Generic;

namespace NormeLin.Plm.LinearAuto
{
    public class LinearNestingBarAutoManual : IComparer<LinearNestingBarAuto>
    {
        /// <summary>
        /// The order is ascending State, then descending BAR_QTY, descending MaxLengthItem and
        /// descending NbPart, then ascending Scrap. Example: with equal State and BAR_QTY 5 against
        /// 3, the result is -1, so the 5-bar sorts first.
        /// </summary>
        public int Compare(LinearNestingBarAuto x, LinearNestingBarAuto y)
        {
            if (x.State > y.State)
                return 1;
            else if (x.State < y.State)
                return -1;

            if (x.BAR_QTY < y.BAR_QTY)
                return 1;
            else if (x.BAR_QTY > y.BAR_QTY)
                return -1;

            if (x.MaxLengthItem < y.MaxLengthItem)
                return 1;
            else if (x.MaxLengthItem > y.MaxLengthItem)
                return -1;

            if (x.NbPart < y.NbPart)
                return 1;
            else if (x.NbPart > y.NbPart)
                return -1;

            if (x.Scrap > y.Scrap)
                return 1;
            else if (x.Scrap < y.Scrap)
                return -1;


            return 0;
        }
    }


    /// <summary>
    /// Comparer pour barre qui ne sont pas completed
    /// 
    /// 1) Niveau
    /// 2) Category
    /// 3) SortTotalScrap
    /// 3) NbDistinctPartRemaining
    /// 3) Scrap
    /// 5) QtyBar
    /// </summary>
    public class LinearNestingBarAutoNumberScrap : IComparer<LinearNestingBarAuto>
    {
        public int Compare(LinearNestingBarAuto x, LinearNestingBarAuto y)
        {
            if (x.Level > y.Level)
                return 1;
            else if (x.Level < y.Level)
                return -1;

            // Unlike the other keys, Category is descending: a higher Category returns -1 and
            // sorts first.
            if (x.Category > y.Category)
                return -1;
            else if (x.Category < y.Category)
                return 1;

            var xss = x.SortTotalScrap;
            var yss = y.SortTotalScrap;

            if (xss > yss)
                return 1;
            else if (xss < yss)
                return -1;


            // Once SortTotalScrap ties, fewer distinct remaining parts sort first, then lower
            // Scrap.
            if (x.NbDistinctPartRemaining > y.NbDistinctPartRemaining)
                return 1;
            else if (x.NbDistinctPartRemaining < y.NbDistinctPartRemaining)
                return -1;

            if (x.Scrap > y.Scrap)
                return 1;
            else if (x.Scrap < y.Scrap)
                return -1;



            // BAR_QTY is only compared when both bars are completed, so Compare(x,y) and
            // Compare(y,x) always agree.
            if (x.Completed && y.Completed && x.BAR_QTY < y.BAR_QTY)
                return 1;
            else if (x.Completed && y.Completed && x.BAR_QTY > y.BAR_QTY)
                return -1;


            // Reached when the bars are equal on all keys, or differ only in BAR_QTY while at
            // least one bar is not completed.
            return 0;
        }
    }
}
