// Stand-in for ARsc40 (the CAM engine's resource editor automation library, 4.x), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;

namespace ARsc40
{
    /// <summary>The tools of a tool class: as placed in the class (ToolPlace) or as the tools themselves (Tool_Drill ...).</summary>
    public class ToolList : List<object>
    {
    }
}
