/*
 * Carries the Neststk_Row that a delete event refers to. The row is fixed in the constructor and
 * exposed read-only through NestDorrevikRow, so handlers cannot replace it.
 */
using System;

namespace NormeLin.Plm.OptimizeCuttingView
{
    /// <summary>
    /// DeleteNestDorrevikRowیEventArgs
    /// </summary>
    public class DeleteNestDorrevikRowEventArgs : EventArgs
    {
        #region Properties
        private NormeLin.Plm.Neststk.Neststk_Row __Row = null;
        /// <summary>
        /// Neststk_Row
        /// </summary>
        public NormeLin.Plm.Neststk.Neststk_Row NestDorrevikRow
        {
            get { return __Row; }
        }

        #endregion

        #region Constructors
        /// <summary>
        ///Constructor

        /// </summary>
        public DeleteNestDorrevikRowEventArgs(NormeLin.Plm.Neststk.Neststk_Row nestDorrevikRow)
        {
            // Stored as given; a null argument is not rejected, so handlers may receive a null
            // row.
            this.__Row = nestDorrevikRow;
        }

        #endregion
    }
}
