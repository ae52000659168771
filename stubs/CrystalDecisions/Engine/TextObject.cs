// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
namespace CrystalDecisions.CrystalReports.Engine
{
    public class TextObject : ReportObject
    {
        public string Text { get; set; }
    }
}
