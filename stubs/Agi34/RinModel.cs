// Stand-in for Agi34.RinModel of the CAM program's AGI document model (no registry serves it); only the members the project
// calls. It keeps what it is given and answers from it; it computes no nesting.
using System.Collections.Generic;

namespace Agi34
{
    public class RinModel
    {
        public List<AgiPartSet> PartSets { get; } = new List<AgiPartSet>();

        public List<AgiNesting> Nestings { get; } = new List<AgiNesting>();

        // Formats by key.
        public Dictionary<string, AgiFormat> FullFormats { get; } = new Dictionary<string, AgiFormat>();
    }
}
