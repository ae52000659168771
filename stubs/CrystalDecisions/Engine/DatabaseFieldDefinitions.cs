// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
using System.Collections.Generic;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class DatabaseFieldDefinitions : List<DatabaseFieldDefinition>
    {
    }
}
