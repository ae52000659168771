// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class ContourPlate : Part
    {
        public enum ContourPlateTypeEnum { UNKNOWN = -1, PYRAMID, SPEAR_POINTED }

        public Contour Contour { get; set; } = new Contour();
        public ContourPlateTypeEnum Type { get; private set; }

        public bool AddContourPoint(ContourPoint ContourPoint) { Contour.AddContourPoint(ContourPoint); return true; }

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.CONTOURPLATE; } }

        internal override List<Point> GetGlobalLine()
        {
            List<Point> line = new List<Point>();
            foreach (Point p in Contour.ContourPoints)
                line.Add(new Point(p));
            return line;
        }

        /// <summary>The normal of the contour's plane (Newell's method), in global coordinates.</summary>
        internal Vector GetNormal()
        {
            List<Point> loop = GetGlobalLine();
            Vector n = new Vector();
            for (int i = 0; i < loop.Count; i++)
            {
                Point a = loop[i], b = loop[(i + 1) % loop.Count];
                n.X += (a.Y - b.Y) * (a.Z + b.Z);
                n.Y += (a.Z - b.Z) * (a.X + b.X);
                n.Z += (a.X - b.X) * (a.Y + b.Y);
            }
            return n.GetNormal();
        }

        internal override CoordinateSystem GetGlobalCoordinateSystem()
        {
            List<Point> loop = GetGlobalLine();
            if (loop.Count < 3)
                return new CoordinateSystem();
            Vector x = new Vector(loop[1] - loop[0]).GetNormal();
            return new CoordinateSystem(loop[0], x, GetNormal().Cross(x).GetNormal());
        }

        /// <summary>The contour extruded by the profile's thickness, placed by the depth position (front: along the normal).</summary>
        internal override List<List<Point>> GetGlobalFaces()
        {
            double thickness, width;
            GetProfileSize(Profile.ProfileString, out thickness, out width);
            Vector normal = GetNormal();
            double from = Position.Depth == Position.DepthEnum.FRONT ? 0 : Position.Depth == Position.DepthEnum.BEHIND ? -thickness : -thickness / 2;
            from += Position.DepthOffset;
            Vector shift = normal * from;
            List<Point> loop = GetGlobalLine().ConvertAll(p => p + shift);
            return Prism(loop, normal * thickness);
        }
    }
}
