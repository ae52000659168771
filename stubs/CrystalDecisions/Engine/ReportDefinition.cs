// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDefinition
    {
        public ReportObjects ReportObjects { get; } = new ReportObjects();
    }
}
