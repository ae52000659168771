// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class ContourPoint : Point
    {
        public Chamfer Chamfer { get; set; } = new Chamfer();

        public ContourPoint() { }
        public ContourPoint(Point Point, Chamfer Chamfer) : base(Point) { this.Chamfer = Chamfer ?? new Chamfer(); }

        public void SetPoint(Point Point) { X = Point.X; Y = Point.Y; Z = Point.Z; }
    }
}
