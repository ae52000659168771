using System.Collections.Generic;


namespace ValvoNia.Cad.Cam.Blocs
{
    /// <summary>
    /// Comparer pour les trous
    /// </summary>
    public class HoleComparer : IComparer<CamHole>
    {
        #region Methods

        /// <summary>
        /// Compare deux trous
        /// </summary>
        public int Compare(CamHole x, CamHole y)
        {
            // Ordering relies on the CamHole operators; if neither > nor < holds, the two are
            // treated as equal.
            if (x == y) return 0;
            else if (x > y) return 1;
            else if (x < y) return -1;
            else return 0;
        }
        #endregion
    }
}
