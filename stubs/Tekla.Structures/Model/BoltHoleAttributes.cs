// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class BoltHoleAttributes
    {
        public BoltGroup.BoltHoleTypeEnum HoleType { get; set; }
        public double LongHoleX { get; set; }
        public double LongHoleY { get; set; }
        public double SlotOffsetX { get; set; }
        public double SlotOffsetY { get; set; }
    }
}
