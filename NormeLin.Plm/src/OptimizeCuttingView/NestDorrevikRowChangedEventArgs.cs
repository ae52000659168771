/*
 * Carries the old and new Neststk_Row values of a change event. Both are set once in the
 * constructor and are only readable afterwards, so every handler of one event instance sees the
 * same pair.
 */
using System;

namespace NormeLin.Plm.OptimizeCuttingView
{
    /// <summary>
    /// NestDorrevikRowیChanged
    /// </summary>
    public class NestDorrevikRowChangedEventArgs : EventArgs
    {

        private NormeLin.Plm.Neststk.Neststk_Row __OldValue = null;
        /// <summary>
        /// Neststk_Row
        /// </summary>
        public NormeLin.Plm.Neststk.Neststk_Row OldValue
        {
            get { return __OldValue; }
        }

        private NormeLin.Plm.Neststk.Neststk_Row __NewValue = null;
        /// <summary>
        /// Neststk_Row
        /// </summary>
        public NormeLin.Plm.Neststk.Neststk_Row NewValue
        {
            get { return __NewValue; }
        }
        #region Constructors
        /// <summary>
        /// Constructor

        /// </summary>
        public NestDorrevikRowChangedEventArgs(NormeLin.Plm.Neststk.Neststk_Row oldValue, NormeLin.Plm.Neststk.Neststk_Row newValue)
        {
            // Either value may be null; nothing here checks them or requires them to differ.
            this.__OldValue = oldValue;
            this.__NewValue = newValue;
        }

        #endregion
    }
}
