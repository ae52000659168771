// Stand-in for ARsc34.TechnoList of the CAM program's resource-editor automation API (no registry serves it); only the members the
// project calls. It keeps what it is given and answers from it.
using System.Collections.Generic;

namespace ARsc34
{
    public class TechnoList : List<Techno>
    {
        public Techno ActiveTechno { get; set; }

        public Techno GetTheActiveTechno() => ActiveTechno;
    }
}
