// The column of the workstation production times that the workstations feedback screen's operative-degrees chart takes its x axis from; written from its callers.
using System;

namespace Jalvavel.Forms.Plm.Analysis.Workstation
{
    internal static class ConstWsPsl
    {
        // The activity-date column; the production-times query (030's GetProductionTimesByWsId, "Select *") names no such column, so the read throws.
        internal static string ACTIVITY_DATE => throw new NotImplementedException("ConstWsPsl.ACTIVITY_DATE: no query gives the column");
    }
}
