// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class Brep
    {
        /// <summary>The index of the first edge whose curve passes through the point (within 1e-6), or -1.</summary>
        public int GetEdgeIndex(Point3D point)
        {
            for (int i = 0; i < Edges.Length; i++)
            {
                ICurve curve = Edges[i].Curve;
                double t;
                if (curve != null && curve.ClosestPointTo(point, out t) && curve.PointAt(t).DistanceTo(point) <= 1e-6)
                    return i;
            }
            return -1;
        }

        public partial class Face
        {
            /// <summary>True when the face is made of more than one surface.</summary>
            public bool OtherFaceExists()
            {
                return Parametric.Length > 1;
            }
        }
    }
}
