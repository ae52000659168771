// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Solid
{

    public class Edge : ICloneable
    {
        public enum EdgeTypeEnum { EDGE_TYPE_NORMAL, EDGE_TYPE_CURVED_SURFACE, EDGE_TYPE_HIDDEN }

        public Point StartPoint { get; private set; }
        public Point EndPoint { get; private set; }
        public EdgeTypeEnum Type { get; private set; }

        internal Edge(Point start, Point end) { StartPoint = start; EndPoint = end; }

        public object Clone() { return new Edge(new Point(StartPoint), new Point(EndPoint)) { Type = Type }; }
    }
}
