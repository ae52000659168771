// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class CutPlane : Boolean
    {
        public Plane Plane { get; set; } = new Plane();

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.CUTPLANE; } }
    }
}
