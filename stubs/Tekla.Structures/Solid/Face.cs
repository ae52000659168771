// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Solid
{

    /// <summary>A planar face with one outer loop.</summary>
    public class Face
    {
        private readonly List<Point> loop;

        internal Face(List<Point> loop, Vector normal) { this.loop = loop; Normal = normal; }

        public Vector Normal { get; private set; }

        public LoopEnumerator GetLoopEnumerator() { return new LoopEnumerator(new List<Loop> { new Loop(loop) }); }
    }
}
