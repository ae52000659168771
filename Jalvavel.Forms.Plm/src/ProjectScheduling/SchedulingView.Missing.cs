// The progress loader the project scheduling manager hands the progress monitor for its last level, written from that caller.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using NormeLin;

namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    public partial class SchedulingView
    {
        public DataView GetCalcData(IList sourceList, List<SOLVEVAN_ProgressMonitorRow> rows, bool partialLoad) =>
            throw new NotImplementedException("SchedulingView.GetCalcData: in no piece of the commit");
    }
}
