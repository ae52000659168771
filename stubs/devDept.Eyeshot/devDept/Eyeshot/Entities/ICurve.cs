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

        /// <summary>The parameter of the point the given point projects to on the curve (its nearest point).</summary>
        bool Project(Point3D point, out double t);

        /// <summary>Points from the start point at every segmentLength along the curve, ending at the end point.</summary>
        Point3D[] GetPointsByLength(double segmentLength);

        /// <summary>The index of the Brep edge the curve was taken from, or -1.</summary>
        int EdgeIndex { get; set; }

        ICurve[] GetIndividualCurves();

        bool SubCurve(double t0, double t1, out ICurve subCurve);

        bool SubCurve(Point3D p0, Point3D p1, out ICurve subCurve);

        /// <summary>The parameter range the curve runs over.</summary>
        Interval Domain { get; }

        /// <summary>The unit tangent at parameter t.</summary>
        Vector3D TangentAt(double t);

        /// <summary>The unit tangent at the start point.</summary>
        Vector3D StartTangent { get; }

        /// <summary>True when the end point meets the start point.</summary>
        bool IsClosed { get; }

        /// <summary>True when the curve lies on one plane within the tolerance; the plane is given back.</summary>
        bool IsPlanar(double tolerance, out Plane plane);

        /// <summary>The smallest axis-aligned box around the curve.</summary>
        void GetTightBBox(out Point3D min, out Point3D max);

        /// <summary>The curve as one NURBS curve.</summary>
        Curve GetNurbsForm();

        /// <summary>The curve moved sideways by the amount in the plane square to the normal (to the right of its direction for a positive amount).</summary>
        ICurve[] Offset(double amount, Vector3D planeNormal, double tolerance, bool sharp);

        object Clone();
    }
}
