using System;

namespace Jalvavel.Processes.Base.Nesting
{
    /// <summary>
    /// The debugger shows the stock item id instead of the type name.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("StockItemId={this.StockItemId}")]
    public class ButtWelding
    {
        #region StockItemId
        private Int32 _StockItemId;
        public Int32 StockItemId
        {
            get
            {
                return this._StockItemId;
            }
            set
            {
                this._StockItemId = value;
            }
        }
        #endregion
        /// <summary>
        /// -1 means no stock item is linked yet.
        /// </summary>
        public ButtWelding()
        {
            StockItemId = -1;
        }
    }
}
