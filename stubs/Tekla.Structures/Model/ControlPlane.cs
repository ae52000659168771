// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class ControlPlane : ModelObject
    {
        public Plane Plane { get; set; } = new Plane();
        public string Name { get; set; } = string.Empty;
        public bool IsMagnetic { get; set; }

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.CONTROL_PLANE; } }

        public ControlPlane() { }
        public ControlPlane(Plane P, bool IsMagnetic) { Plane = P; this.IsMagnetic = IsMagnetic; }
    }
}
