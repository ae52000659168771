// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    /// <summary>A NURBS surface: degrees and knot vectors in U and V, and a U by V grid of weighted control points.</summary>
    public class NurbsSurf : AnalyticSurf
    {
        public NurbsSurf(int degreeU, double[] knotVectorU, int degreeV, double[] knotVectorV, Point4D[,] controlPoints)
        {
            DegreeU = degreeU;
            KnotVectorU = knotVectorU;
            DegreeV = degreeV;
            KnotVectorV = knotVectorV;
            ControlPoints = controlPoints;
        }

        public int DegreeU { get; set; }

        public int DegreeV { get; set; }

        public double[] KnotVectorU { get; set; }

        public double[] KnotVectorV { get; set; }

        public Point4D[,] ControlPoints { get; set; }
    }
}
