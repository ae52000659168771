// Stand-in for ARsc34.ToolAffectationEx of the CAM program's resource-editor automation API (no registry serves it); only the members the
// project calls. It keeps what it is given and answers from it.
using System.Collections.Generic;

namespace ARsc34
{
    public class ToolAffectationEx
    {
        public ToolAffectation_Type ToolAffectationType { get; set; }

        public List<object> ToolPreferenceListEx { get; } = new List<object>();
    }
}
