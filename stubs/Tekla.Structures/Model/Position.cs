// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class Position
    {
        public enum DepthEnum { MIDDLE = 0, FRONT = 1, BEHIND = 2 }
        public enum PlaneEnum { MIDDLE = 0, LEFT = 1, RIGHT = 2 }
        public enum RotationEnum { FRONT = 0, TOP = 1, BACK = 2, BELOW = 3 }

        public DepthEnum Depth { get; set; }
        public double DepthOffset { get; set; }
        public PlaneEnum Plane { get; set; }
        public double PlaneOffset { get; set; }
        public RotationEnum Rotation { get; set; }
        public double RotationOffset { get; set; }
    }
}
