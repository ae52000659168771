// Stand-in for ARsc40 (the CAM engine's resource editor automation library, 4.x), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;

namespace ARsc40
{
    /// <summary>A tool class of a technology and the tools placed in it.</summary>
    public class ToolClass
    {
        public int Code { get; set; }
        public int MainCode { get; set; }
        public ToolList ToolList { get; } = new ToolList();
    }
}
