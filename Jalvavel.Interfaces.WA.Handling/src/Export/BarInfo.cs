/*
 * Holds four string values as a plain mutable record; the debugger display shows BarGuid, PgmName
 * and BarRemark but not BarCast.
 */
namespace Jalvavel.Interfaces.WA.Handling.Export
{
    [System.Diagnostics.DebuggerDisplay("BarGuid={this.BarGuid}, PgmName={this.PgmName}, BarRemark={this.BarRemark}")]
    class BarInfo
    {
        #region GET SET
        public string BarCast { get; set; }
        public string BarGuid { get; set; }
        public string BarRemark { get; set; }
        public string PgmName { get; set; }
        #endregion
    }
}
