// Stand-in for ARsc34.Turret of the CAM program's resource-editor automation API (no registry serves it); only the members the
// project calls. It keeps what it is given and answers from it.
using System.Collections.Generic;

namespace ARsc34
{
    public class Turret : List<Tool>
    {
        public Tool GetToolByIdentString(string identString) => Find(t => t.IdentString == identString);
    }
}
