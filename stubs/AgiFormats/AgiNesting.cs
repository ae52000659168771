// Stand-in for AgiFormats.AgiNesting of the CAM program's AGI job-file library (3.8) (no registry serves it); only the members the project
// calls. It keeps what it is given and answers from it; it computes no nesting.
using System.Collections.Generic;

namespace AgiFormats
{
    public class AgiNesting
    {
        public string Key { get; set; }

        public string Name { get; set; }

        public string FormatKey { get; set; }

        public AgiFormat Format { get; set; }

        public int multiplicity { get; set; }

        public AgiInfos NestInfos { get; } = new AgiInfos();

        public List<AgiNestResult> NestResults { get; } = new List<AgiNestResult>();

        public AgiPositions Positions { get; } = new AgiPositions();
    }
}
