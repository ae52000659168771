// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    /// <summary>Pages a report; the stand-in renders none, so a report is one page.</summary>
    public class FormatEngine
    {
        public int GetLastPageNumber(ReportPageRequestContext reqContext) => 1;
    }
}
