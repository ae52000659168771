// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    /// <summary>A weld along a given polygon.</summary>
    [Serializable]
    public class PolygonWeld : BaseWeld
    {
        public Polygon Polygon { get; set; } = new Polygon();

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.POLYGON_WELD; } }

        internal override List<List<Point>> GetGlobalSeams()
        {
            List<Point> seam = new List<Point>();
            foreach (Point p in Polygon.Points)
                seam.Add(new Point(p));
            return new List<List<Point>> { seam };
        }
    }
}
