using System;

namespace Jalvavel.Cad.Geometry.Analytics;

/// <summary>
/// An interval of angles in radians swept from T0 to T1 in the positive sense; a decreasing
/// interval wraps through 2π, so (6, 1) has the length 1 + 2π - 6.
/// </summary>
public class AngleInterval
{
    public double T0 { get; set; }

    public double T1 { get; set; }

    public double Length => T1 >= T0 ? T1 - T0 : T1 + 2 * Math.PI - T0;

    public AngleInterval(double t0, double t1)
    {
        T0 = t0;
        T1 = t1;
    }
}
