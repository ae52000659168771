// Stand-in for AgiModels.AgiRin of the CAM program's automation API (no registry serves it); only the members the project calls.
using System.Collections.Generic;

namespace AgiModels
{
    // A nesting file (AGI) of the CAM program: it keeps the part sets, sheet formats and nestings it is given.
    public class AgiRin
    {
        public List<AgiPartSet> PartSets { get; } = new List<AgiPartSet>();

        public Dictionary<string, AgiFormat> FullFormats { get; } = new Dictionary<string, AgiFormat>();

        public List<AgiNesting> Nestings { get; } = new List<AgiNesting>();
    }
}
