// Stand-in for AgiModel.AgiNesting of the CAM program's nesting-file (AGI) document model of version 3.7 (no registry serves it);
// only the members the project calls. It keeps what it is given and answers from it; it computes no nesting.
using System.Collections.Generic;

namespace AgiModel
{
    public class AgiNesting
    {
        public string Key { get; set; }

        public string Name { get; set; }

        public string FormatKey { get; set; }

        public int multiplicity { get; set; }

        public AgiInfos NestInfos { get; } = new AgiInfos();

        public List<AgiNestResult> NestResults { get; } = new List<AgiNestResult>();

        public AgiPositions Positions { get; } = new AgiPositions();
    }
}
