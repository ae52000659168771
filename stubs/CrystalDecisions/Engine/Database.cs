// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
namespace CrystalDecisions.CrystalReports.Engine
{
    public class Database
    {
        public Tables Tables { get; } = new Tables();
    }
}
