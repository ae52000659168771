using System.Collections.Generic;


namespace ValvoNia.Cad.Cam.Blocs
{
    /// <summary>
    /// Représente un comparer pour les marquages
    /// </summary>
    public class MarkComparer : IComparer<CamMark>
    {
        /// <summary>
        /// Compare 2 marquages
        /// </summary>
		public int Compare(CamMark x, CamMark y)
		{
            // Ordering relies on the CamMark operators; if neither > nor < holds, the result is 0.
            if (x == y) return 0;
            else if (x > y) return 1;
            else if (x < y) return -1;
            else return 0;
		}
    }
}
