// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
namespace CrystalDecisions.CrystalReports.Engine
{
    public class SummaryInfo
    {
        public string ReportComments { get; set; }
    }
}
