// Stand-in for ARsc34.ToolClass of the CAM program's resource-editor automation API (no registry serves it); only the members the
// project calls. It keeps what it is given and answers from it.
using System.Collections.Generic;

namespace ARsc34
{
    public class ToolClass
    {
        public int Code { get; set; }

        public int MainCode { get; set; }

        public List<Tool> ToolList { get; set; } = new List<Tool>();
    }
}
