// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
using System.Collections.Generic;
using System.Linq;

namespace CrystalDecisions.Shared
{
    public class ParameterFields : List<ParameterField>
    {
        public ParameterField this[string name] => this.FirstOrDefault(p => p.Name == name);

        public ParameterField Find(string name, string reportName) => this.FirstOrDefault(p => p.Name == name && p.ReportName == reportName);
    }
}
