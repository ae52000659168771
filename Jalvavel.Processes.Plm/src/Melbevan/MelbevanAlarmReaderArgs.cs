/*
 * Input for the alarm reader: a workstation row, used directly when set, or an id that OnRun looks
 * up otherwise.
 */
using ValvoNia.Base;
using NormeLin.Base;
using NormeLin.Plm.Ws;
using Jalvavel.Processes.Base;

namespace Jalvavel.Processes.Plm.Melbevan
{
    [System.Diagnostics.DebuggerDisplay("CpyId={this.CpyId}, WsId={this.WsId}")]
    public class MelbevanAlarmReaderArgs 
    {
        #region Field

        public Ws_Row WsRow { get; set; }
        public int WsId { get; set; }

        #endregion
    }
}
