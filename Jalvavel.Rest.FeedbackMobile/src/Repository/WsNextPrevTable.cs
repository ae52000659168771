/*
 * Typed wrapper over a data table whose rows, as WsNextPrev_Row, expose a fixed set of columns by
 * name; the constructors only forward to the NormeLin base classes.
 */
using System.Data;
using ValvoNia.Base.Extensions;
using NormeLin;
namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public class WsNextPrevTable : Table<WsNextPrev_Row>
    {
        public WsNextPrevTable(SP_DataTable dt)
            : base(dt)
        {

        }

        public WsNextPrevTable()
        {

        }
    }
    public class WsNextPrev_Row : Row
    {
        public WsNextPrev_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public WsNextPrev_Row(DataTable dt) : base(dt)
        {

        }
        /// <summary>
        /// Each property reads its column through the Row indexer on every access and returns it as
        /// object, so callers must convert the value themselves.
        /// </summary>
        public object PCS_ID => this["PCS_ID"];
        public object PCS_ID_NEXT => this["PCS_ID_NEXT"];
        public object QTY => this["QTY"];
        public object MONITOR_QTY => this["MONITOR_QTY"];
        public object MONITOR_OUTPUT_QTY => this["MONITOR_OUTPUT_QTY"];
        public object WS_NAM => this["WS_NAM"];
        public object PDE_TYP => this["PDE_TYP"];
        public object PCS_QTY => this["PCS_QTY"];
        public object INPUT_DONE => this["INPUT_DONE"];
        public object ENTITY => this["ENTITY"];

    }
}
