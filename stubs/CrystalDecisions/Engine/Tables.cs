// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
using System.Collections.Generic;
using System.Linq;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class Tables : List<Table>
    {
        public Table this[string name] => this.FirstOrDefault(t => t.Name == name);
    }
}
