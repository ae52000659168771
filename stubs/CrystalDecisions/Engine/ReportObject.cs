// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
namespace CrystalDecisions.CrystalReports.Engine
{
    public abstract class ReportObject
    {
        public string Name { get; set; }
    }
}
