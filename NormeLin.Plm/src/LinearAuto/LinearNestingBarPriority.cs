using NormeLin.Plm.Production;
using System.Collections.Generic;

namespace NormeLin.Plm.LinearAuto
{
    /// <summary>
    /// Ordonne les cutting index dans le sens croissant c'est a dire les cutting index les plus élevé eront selectionner le plus possible tot
    /// </summary>
    public class LinearNestingBarPriority : IComparer<LinearNestingBarAuto>
    {
        /// <summary>
        /// Decides which bar wins when one priority list is a prefix of the other: false prefers
        /// the longer list, true prefers the shorter one.
        /// </summary>
        public bool NotLastBar { get; set; } = false;

        public int Compare(LinearNestingBarAuto x, LinearNestingBarAuto y)
        {
            var xp = x.Priority;

            var yp = y.Priority;

            var xs = xp.Count;

            //Pour chaque k croissant
            for (int k = 0; k < xs; k++)
            {
                // y ran out first, so x holds the longer list and the NotLastBar rule settles the
                // order.
                if (k >= yp.Count)
                    return NotLastBar ? 1 : -1;

                // Priority lists are compared element by element in ascending order, e.g. [1,3]
                // sorts before [2,0].
                if (xp[k] > yp[k])
                    return 1;
                else if (xp[k] < yp[k])
                    return -1;
            }

            //Si y a plus de élément dans Y alors on ordonne pour prendre la barre ou il y a le moins de élement possible 
            if (yp.Count > xp.Count && !NotLastBar)
                return 1;
            else if (yp.Count > xp.Count && NotLastBar)
                return -1;

            //Va avec la liste la plus grosse
            if (y.CutPart == x.CutPart)
            {
                // With equal CutPart only Level breaks the tie; quantity, length and scrap are
                // never consulted.
                if (x.Level > y.Level)
                    return 1;
                else if (x.Level < y.Level)
                    return -1;
                else
                    return 0;
            }
            // Larger BAR_QTY and longer BarLength sort first; smaller Scrap sorts first.
            if (x.BAR_QTY < y.BAR_QTY)
                return 1;
            else if (x.BAR_QTY > y.BAR_QTY)
                return -1;

            if (x.BarLength < y.BarLength)
                return 1;
            else if (x.BarLength > y.BarLength)
                return -1;

            if (x.Scrap > y.Scrap)
                return 1;
            else if (x.Scrap < y.Scrap)
                return -1;



            return 0;
        }
    }
}
