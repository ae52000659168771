using System;

using ValvoNia.Base;

namespace NormeLin.Plm.OptimizeCuttingView
{
    /// <summary>
    /// AddNestDorrevikRowیEventArgs
    /// </summary>
    public class AddNestDorrevikRowEventArgs : EventArgs
    {
        #region Properties
        /// <summary>
        /// Unlike the other row event args, the row here is settable after construction, so a
        /// handler may read null if nothing assigned it.
        /// </summary>
        private NormeLin.Plm.Neststk.Neststk_Row __Row = null;
        /// <summary>
        /// Neststk_Row
        /// </summary>
        public NormeLin.Plm.Neststk.Neststk_Row NestDorrevikRow
        {
            set { __Row = value; }
            get { return __Row; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor

        /// </summary>
        public AddNestDorrevikRowEventArgs()
        {
            // Starts with no row; the raiser must set NestDorrevikRow before handlers run.
            __Row = null;
        }

        #endregion
    }
}
