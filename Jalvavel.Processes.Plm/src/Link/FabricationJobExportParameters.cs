/*
 * Holds the inputs for a fabrication job export, built through one of two constructors that set
 * the id, the name and the nesting ids, while SelectionId stays -1 unless assigned.
 */
using System;
using System.Collections.Generic;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.StockView;
using NormeLin.Plm.OptimizeCuttingView;

namespace Jalvavel.Processes.Plm.Link
{
    public class FabricationJobExportParameters : Processes.Api.Model.Link.ILinkExportParameters
    {
        public int SelectionId { get; set; } = -1;
        public List<int> NestingIdList { get; set; }
        public int MefId { get; set; } = -1;
        public String MefName { get; set; } = "";
        public StockViewTable StockViewTable { get; }
        public OptimizeCuttingViewTable OptimizeCuttingViewTable { get; }

        /// <summary>
        /// Wraps the single nestingId in a new one-item list, and is the only way to give
        /// StockViewTable and OptimizeCuttingViewTable, since both are get-only.
        /// </summary>
        public FabricationJobExportParameters(int mefId, String mefName, int nestingId, StockViewTable stockViewTable, OptimizeCuttingViewTable optimizeCuttingViewTable)
        {
            MefId = mefId;
            MefName = mefName;
            NestingIdList = new List<int>() { nestingId };
            StockViewTable = stockViewTable;
            OptimizeCuttingViewTable = optimizeCuttingViewTable;
        }

        /// <summary>
        /// NestingIdList keeps the passed list, or null when none is given, and both view tables
        /// stay null.
        /// </summary>
        public FabricationJobExportParameters(int mefId, String mefName, List<int> nestingIdList = null)
        {
            MefId = mefId;
            MefName = mefName;
            NestingIdList = nestingIdList;
        }
    }
}
