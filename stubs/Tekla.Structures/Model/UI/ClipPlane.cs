// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model.UI
{

    public class ClipPlane
    {
        public Point Location { get; set; } = new Point();
        public Vector UpVector { get; set; } = new Vector(0, 0, 1);
    }
}
