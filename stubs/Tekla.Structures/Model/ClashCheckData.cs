// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    public class ClashCheckData
    {
        public enum ClashTypeEnum { CLASH_TYPE_INVALID=0, CLASH_TYPE_ISINSIDE=1, CLASH_TYPE_EXACTMATCH=2, CLASH_TYPE_CLASH=3, CLASH_TYPE_MINDISTANCE=4, CLASH_TYPE_FAILEDSOLID=5, CLASH_TYPE_CUTTHROUGH=6, CLASH_TYPE_COMPLEXCLASH=7, CLASH_TYPE_FAILEDTEST=8 }

        public ModelObject Object1 { get; internal set; }
        public ModelObject Object2 { get; internal set; }
        public double Overlap { get; internal set; }
        public ClashTypeEnum Type { get; internal set; }
    }
}
