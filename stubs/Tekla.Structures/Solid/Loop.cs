// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Solid
{

    public class Loop
    {
        private readonly List<Point> vertices;

        internal Loop(List<Point> vertices) { this.vertices = vertices; }

        public VertexEnumerator GetVertexEnumerator() { return new VertexEnumerator(vertices); }
    }
}
