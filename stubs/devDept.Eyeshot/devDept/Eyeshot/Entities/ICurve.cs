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
    }
}
