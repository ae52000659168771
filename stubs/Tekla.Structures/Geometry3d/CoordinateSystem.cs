// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;

namespace Tekla.Structures.Geometry3d
{

    [Serializable]
    public class CoordinateSystem
    {
        public Point Origin;
        public Vector AxisX;
        public Vector AxisY;

        public CoordinateSystem() : this(new Point(), new Vector(1, 0, 0), new Vector(0, 1, 0)) { }

        public CoordinateSystem(Point Origin, Vector AxisX, Vector AxisY)
        {
            this.Origin = Origin;
            this.AxisX = AxisX;
            this.AxisY = AxisY;
        }
    }
}
