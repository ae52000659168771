// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using Tekla.Structures.Model;

namespace Tekla.Structures.Model.Welding
{

    public class WeldGeometry
    {
        public ArrayList Polygons { get; set; } = new ArrayList();
        public Weld.WeldPositionEnum Position { get; set; }
    }
}
