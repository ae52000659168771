using System.Collections.Generic;

namespace ValvoNia.Cad.Cam.Blocs
{
    /// <summary>
    /// Compare 2 révisions
    /// </summary>
    public class RevisionComparer : IComparer<CamRevision>
    {
        #region IComparer<CamRevision> Members

        /// <summary>
        /// Compare 2 révisions, through the CamRevision operators.
        /// </summary>
        public int Compare(CamRevision x, CamRevision y)
        {
            if (x == y) return 0;
            else if (x > y) return 1;
            else if (x < y) return -1;
            else return 0;
        }

        #endregion
    }
}
