// Stand-in for ARsc40 (the CAM engine's resource editor automation library, 4.x), which no registry serves: only what the CAM wrapper calls.
using System;
using System.Collections.Generic;

namespace ARsc40
{
    public class ToolClassList : List<ToolClass>
    {
        public ToolClass GetByCodeMainCode(object code, object mainCode) =>
            Find(c => c.Code == Convert.ToInt32(code) && c.MainCode == Convert.ToInt32(mainCode));
    }
}
