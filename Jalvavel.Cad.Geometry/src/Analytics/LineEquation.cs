using System;

namespace Jalvavel.Cad.Geometry.Analytics;

/// <summary>
/// The line A·x + B·y + C = 0 through two points in the XY plane.
/// </summary>
public class LineEquation
{
    public double A { get; set; }

    public double B { get; set; }

    public double C { get; set; }

    public LineEquation(Point3D p0, Point3D p1)
    {
        A = p1.Y - p0.Y;
        B = p0.X - p1.X;
        C = -(A * p0.X + B * p0.Y);
    }
}
