/*
 * Extends the row-change arguments with the OptimizeCutting instance the change belongs to. The
 * base constructor stores the old and new rows first, then this constructor stores the owner, and
 * all three are read-only afterwards.
 */
namespace NormeLin.Plm.OptimizeCuttingView
{
    /// <summary>
    /// OptimizeCuttingNestDorrevikRowیChanged
    /// </summary>
    public class OptimizeCuttingNestDorrevikRowChangedEventArgs : NestDorrevikRowChangedEventArgs
    {

        private OptimizeCutting __OptimizeCutting = null;
        /// <summary>
        /// OptimizeCutting
        /// </summary>
        public OptimizeCutting OptimizeCutting
        {
            get { return __OptimizeCutting; }
        }
        #region Constructors
        /// <summary>
        /// Constructor

        /// </summary>
        public OptimizeCuttingNestDorrevikRowChangedEventArgs(OptimizeCutting optimizeCutting, NormeLin.Plm.Neststk.Neststk_Row oldValue, NormeLin.Plm.Neststk.Neststk_Row newValue)
            : base(oldValue, newValue)
        {
            // Stored without a null check.
            this.__OptimizeCutting = optimizeCutting;
        }

        #endregion
    }
}
