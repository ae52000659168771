// Stand-in for ActcutInterop.ToolClassList of the CAM program's resource-editor automation API (no registry serves it); only the members the
// project calls. It keeps what it is given and answers from it.
using System;
using System.Collections.Generic;

namespace ActcutInterop
{
    public class ToolClassList : List<ToolClass>
    {
        public ToolClass GetByCodeMainCode(object code, object mainCode) =>
            Find(c => c.Code == Convert.ToInt32(code) && c.MainCode == Convert.ToInt32(mainCode));
    }
}
