/*
 * Typed accessors over one workstation-tool data row: WS_ID, TOL_ID and WS_TOL_PRM read and write
 * through the base indexer, while PDE_ID and WST_ID are read-only.
 */
using NormeLin;
using System.Data;

namespace NormeLin.Plm.WsTool
{
    public partial class WsTool_Row : Row
    {
        public object WS_ID { get { return this["WS_ID"]; } set { this["WS_ID"] = value; } }
        public object TOL_ID { get { return this["TOL_ID"]; } set { this["TOL_ID"] = value; } }
        public object WS_TOL_PRM { get { return this["WS_TOL_PRM"]; } set { this["WS_TOL_PRM"] = value; } }
        // Columns of another version that ProductionEntity reads (chosen: named after themselves).
        public object PDE_ID => this["PDE_ID"];
        public object WST_ID => this["WST_ID"];
        public WsTool_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public WsTool_Row(System.Data.DataTable dt) : base(dt) { }

        /// <summary>
        /// Sets nothing, so a new row gets no defaults here.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
    }
}
