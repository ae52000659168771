/*
 * Sorts CamGrugeage values by deferring to that type's own ==, > and < operators, and returns 0
 * whenever none of them reports an order.
 */
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam.Blocs
{
    /// <summary>
    /// Compare 2 grugeages
    /// </summary>
    public class GrugeageComparer : IComparer<CamGrugeage>
    {
		#region IComparer<CamGrugeage> Members

        /// <summary>
        /// Compare 2 grugeages
        /// </summary>
		public int Compare(CamGrugeage x, CamGrugeage y)
		{
            if (x == y) return 0;
            else if (x > y) return 1;
            else if (x < y) return -1;
            else return 0;
		}

		#endregion
}
}
