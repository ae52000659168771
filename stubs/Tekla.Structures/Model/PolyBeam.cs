// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class PolyBeam : Part
    {
        public enum PolyBeamTypeEnum { BEAM = 0, PANEL = 1, STRIP_FOOTING = 2 }

        public Contour Contour { get; set; } = new Contour();
        public PolyBeamTypeEnum Type { get; private set; }

        public PolyBeam() { }
        public PolyBeam(PolyBeamTypeEnum PolyBeamType) { Type = PolyBeamType; }

        public bool AddContourPoint(ContourPoint ContourPoint) { Contour.AddContourPoint(ContourPoint); return true; }

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.POLYBEAM; } }

        internal override List<Point> GetGlobalLine()
        {
            List<Point> line = new List<Point>();
            foreach (Point p in Contour.ContourPoints)
                line.Add(new Point(p));
            return line;
        }

        internal override CoordinateSystem GetGlobalCoordinateSystem()
        {
            List<Point> line = GetGlobalLine();
            return line.Count < 2 ? new CoordinateSystem() : LineSystem(line[0], line[1]);
        }

        internal override List<List<Point>> GetGlobalFaces()
        {
            double height, width;
            GetProfileSize(Profile.ProfileString, out height, out width);
            List<Point> line = GetGlobalLine();
            List<List<Point>> faces = new List<List<Point>>();
            for (int i = 1; i < line.Count; i++)
                faces.AddRange(Box(line[i - 1], line[i], height, width));
            return faces;
        }
    }
}
