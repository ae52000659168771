using System;
using System.Diagnostics;

namespace Jalvavel.Processes.Base.Nesting {
    /// <summary>
    /// ExportWsConInfo
    /// </summary>
    [DebuggerDisplay("WsId={this.WsId}, Comment={this.Comment}")]
    public class ExportWsConInfo {
        /// <summary>
        /// WsId
        /// </summary>
        public Int32 WsId { get; set; }
        /// <summary>
        /// SubContractingCpyId
        /// </summary>
        public Int32 SubContractingCpyId { get; set; }
    }
}
