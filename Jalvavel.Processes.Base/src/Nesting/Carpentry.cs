/*
 * Holds nesting data: EdgeGaps keeps four margins as doubles, and ExportSubContractInfo pairs a
 * list of ExportWsConInfo entries with a comment.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Processes.Base.Nesting {
    [Serializable, DebuggerDisplay("(L={this.Left}, R={this.Right}, T={this.Top}, B={this.Bottom})")]
    public class EdgeGaps {
        public EdgeGaps() { }
        /// <summary>
        /// A null source gives all four gaps as zero, the same as the parameterless constructor.
        /// </summary>
        public EdgeGaps(EdgeGaps clone) : this(clone?.Left ?? 0, clone?.Right ?? 0, clone?.Top ?? 0, clone?.Bottom ?? 0) { }
        public EdgeGaps(double left, double right, double top, double bottom) : this() {
            this.Left = left;
            this.Right = right;
            this.Top = top;
            this.Bottom = bottom;
        }
        public double Left { get; set; }
        public double Right { get; set; }
        public double Top { get; set; }
        public double Bottom { get; set; }
        /// <summary>
        /// A side counts as absent when zero or negative, so (L=-1, R=0, T=0, B=0) is empty, while
        /// one positive side makes it non-empty.
        /// </summary>
        public bool IsEmpty() {
            return this.Left <= 0 && this.Right <= 0 && this.Top <= 0 && this.Bottom <= 0;
        }
    }
}



namespace Jalvavel.Processes.Base.Nesting {
    [DebuggerDisplay("WsId={this.WsId}, Comment={this.Comment}")]
    public class ExportSubContractInfo {
        public ExportSubContractInfo() {
            this.WsConInfoList = new List<ExportWsConInfo>();
        }
        public List<ExportWsConInfo> WsConInfoList { get; set; }
        public String Comment { get; set; }
    }
}
