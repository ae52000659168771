using System;

namespace Jalvavel.Cad.Geometry.Analytics;

/// <summary>
/// The plane A·x + B·y + C·z + D = 0.
/// </summary>
public class PlaneEquation
{
    public double A { get; set; }

    public double B { get; set; }

    public double C { get; set; }

    public double D { get; set; }

    public PlaneEquation(double a, double b, double c, double d)
    {
        A = a;
        B = b;
        C = c;
        D = d;
    }

    /// <summary>
    /// The plane through the point with the given normal.
    /// </summary>
    public PlaneEquation(Point3D point, Vector3D normal)
        : this(normal.X, normal.Y, normal.Z, -(normal.X * point.X + normal.Y * point.Y + normal.Z * point.Z))
    {
    }

    /// <summary>
    /// The value of the left-hand side at the point: zero on the plane.
    /// </summary>
    public double Evaluate(Point3D p) => A * p.X + B * p.Y + C * p.Z + D;

    public override string ToString() => $"{A:F4}x + {B:F4}y + {C:F4}z + {D:F4} = 0";
}
