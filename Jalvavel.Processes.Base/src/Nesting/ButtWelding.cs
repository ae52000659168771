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
        // The kind, width and length of the welded piece, by which FabjobCreator (082, another version) finds its stock row.
        public ValvoNia.Base.Enums.StockType Type { get; set; }
        public Double Width { get; set; }
        public Double Length { get; set; }
        /// <summary>
        /// -1 means no stock item is linked yet.
        /// </summary>
        public ButtWelding()
        {
            StockItemId = -1;
        }
    }
}
