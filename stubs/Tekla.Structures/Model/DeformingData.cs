// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class DeformingData
    {
        public double Angle { get; set; }
        public double Angle2 { get; set; }
        public double Cambering { get; set; }
        public double Shortening { get; set; }
    }
}
