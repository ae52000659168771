// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class GridPlane : GridSurface
    {
        public Plane Plane { get; set; } = new Plane();
        public string Label { get; set; } = string.Empty;
        public bool DrawingVisibility { get; set; } = true;
        public bool IsMagnetic { get; set; }
        public double ExtensionAbove { get; set; }
        public double ExtensionBelow { get; set; }
        public double ExtensionLeft { get; set; }
        public double ExtensionRight { get; set; }

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.GRIDPLANE; } }

        public GridPlane() { }
        public GridPlane(Plane Plane, string Label) { this.Plane = Plane; this.Label = Label; }
    }
}
