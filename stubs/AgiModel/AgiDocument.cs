// Stand-in for AgiModel.AgiDocument of the CAM program's nesting-file (AGI) document model of version 3.7 (no registry serves it);
// only the members the project calls. It keeps what it is given and answers from it; it computes no nesting.
using System.Collections.Generic;

namespace AgiModel
{
    public class AgiDocument
    {
        public List<AgiNesting> Nestings { get; } = new List<AgiNesting>();

        public List<AgiPartSet> PartSets { get; } = new List<AgiPartSet>();

        // Formats by key.
        public Dictionary<string, AgiFormat> FullFormats { get; } = new Dictionary<string, AgiFormat>();
    }
}
