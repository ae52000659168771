// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>A curve entity, evaluated over its own parameter domain.</summary>
    public interface ICurve
    {
        Point3D StartPoint { get; }

        Point3D EndPoint { get; }

        Point3D PointAt(double t);

        double Length();

        /// <summary>Turns the curve round: the start point becomes the end point.</summary>
        void Reverse();

        /// <summary>The parameter of the curve's point nearest the given point.</summary>
        bool ClosestPointTo(Point3D point, out double t);

        /// <summary>Points from the start point at every segmentLength along the curve, ending at the end point.</summary>
        Point3D[] GetPointsByLength(double segmentLength);

        /// <summary>The index of the Brep edge the curve was taken from, or -1.</summary>
        int EdgeIndex { get; set; }

        ICurve[] GetIndividualCurves();

        bool SubCurve(double t0, double t1, out ICurve subCurve);

        bool SubCurve(Point3D p0, Point3D p1, out ICurve subCurve);
    }
}
