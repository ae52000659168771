// Written to fill the members of Point3D that the project calls and this piece had lost.
using System;
using Jalvavel.Cad.Geometry.Exceptions;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Geometry.Transformations;

namespace Jalvavel.Cad.Geometry;

public partial class Point3D
{
    public Point3D() { }

    /// <summary>
    /// The foot of the perpendicular from this point to the plane, as a new point.
    /// </summary>
    public virtual Point3D ProjectTo(PlanarSurface plane, double precision = 1e-06)
    {
        if (!plane.IsValid)
            throw new InvalidSurfaceException("The surface is not valid. Unable to project the point.");

        var equation = plane.Equation;
        double n2 = equation.A * equation.A + equation.B * equation.B + equation.C * equation.C;
        double d = equation.Evaluate(this) / n2;
        return new Point3D(x - equation.A * d, y - equation.B * d, z - equation.C * d) { Metadata = Metadata };
    }

    /// <summary>
    /// Applies the transformation to this point (homogeneous weight 1).
    /// </summary>
    public void TransformBy(Transformation transformation)
    {
        var r = transformation.Apply(x, y, z, 1.0);
        double w = r[3] != 0 ? r[3] : 1.0;
        x = r[0] / w;
        y = r[1] / w;
        z = r[2] / w;
    }

    /// <summary>
    /// Rounds each coordinate to d decimals.
    /// </summary>
    public void Round(int d)
    {
        x = Math.Round(x, d);
        y = Math.Round(y, d);
        z = Math.Round(z, d);
    }
}

public partial class Point3D
{
    /// <summary>
    /// Indicates whether this point is on the arc: on its circle and within its sweep.
    /// </summary>
    public bool IsOn(Curves.Arc arc, double precision = 1e-06)
    {
        if (!arc.IsValid)
            throw new InvalidCurveException("The arc is not valid. Unable to verify the condition.");

        if (Math.Abs(arc.Center.DistanceTo(this) - arc.Radius) >= precision || !IsOn(arc.Plane, precision))
            return false;

        var domain = arc.Domain;
        double angle = Vector3D.SignedAngleBetween(arc.Plane.CS.AxisX, new Vector3D(arc.Center, this), arc.Plane.CS.AxisZ);
        double fromStart = angle - domain.T0;
        while (fromStart < 0)
            fromStart += 2 * Math.PI;
        while (fromStart >= 2 * Math.PI)
            fromStart -= 2 * Math.PI;
        // The tolerance is a distance along the circle, turned into an angle.
        double tolerance = precision / arc.Radius;
        return fromStart <= domain.Length + tolerance || fromStart >= 2 * Math.PI - tolerance;
    }
}
