// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    /// <summary>A table a report reads, with the logon it reads through.</summary>
    public class Table
    {
        public string Name { get; set; }

        public string Location { get; set; }

        public TableLogOnInfo LogOnInfo { get; private set; } = new TableLogOnInfo();

        public DatabaseFieldDefinitions Fields { get; } = new DatabaseFieldDefinitions();

        public void ApplyLogOnInfo(TableLogOnInfo logOnInfo) => LogOnInfo = logOnInfo;
    }
}
