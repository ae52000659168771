/*
 * Holds a mutable three-component vector with arithmetic operators, tolerance-based equality and
 * angle helpers. Length and distances convert vectors to Point3D and measure between the points,
 * and equality compares that distance with a precision of 1e-6 by default. SignedAngleBetween is
 * the core angle routine, and most other angle and direction checks are built on it or on Cross.
 */
using Jalvavel.Cad.Geometry.Array;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Transformations;
using System;

namespace Jalvavel.Cad.Geometry;

public partial class Vector3D : ICloneable, IEquatable<Vector3D>
{
    protected double x;
    protected double y;
    protected double z;

    public double X { get => x; set => x = value; }
    public double Y { get => y; set => y = value; }
    public double Z { get => z; set => z = value; }

    public double Length { get => Distance(this, new Vector3D()); }
    public double LengthSquared { get => DistanceSquared(this, new Vector3D()); }

    /// <summary>
    /// Strict comparisons on Length within 1e-6, so a length of 5e-7 counts as zero and 1.0000005
    /// counts as unit.
    /// </summary>
    public bool IsZero { get => Math.Abs(Length) < 1e-6; }
    public bool IsUnit { get => Math.Abs(Length - 1) < 1e-6; }

    /// <summary>
    /// Signed angle from the X axis to this vector with Z as reference, in the range of Math.Atan2,
    /// from -π to π.
    /// </summary>
    public double AngleInXY { get => SignedAngleBetween(AxisX, this, AxisZ); }
    /// <summary>
    /// This is the signed angle between the vector and its projection onto XY. It takes its sign
    /// from the determinant against the horizontal axis perpendicular to the projection, so it
    /// follows the sign of Z.
    /// </summary>
    public double AngleFromXY { get => SignedAngleBetween(new Vector3D(x, y, 0), this, Cross(new Vector3D(x, y, 0), AxisZ)); }

    public Point3D AsPoint { get => new Point3D(x, y, z); }
    public Segment AsSegment { get => new Segment(new Point3D(), AsPoint); }

    public static Vector3D Zero { get => new Vector3D(); }

    public static Vector3D AxisX { get => new Vector3D(1, 0, 0); }
    public static Vector3D AxisY { get => new Vector3D(0, 1, 0); }
    public static Vector3D AxisZ { get => new Vector3D(0, 0, 1); }
    public static Vector3D NegativeAxisX { get => new Vector3D(-1, 0, 0); }
    public static Vector3D NegativeAxisY { get => new Vector3D(0, -1, 0); }
    public static Vector3D NegativeAxisZ { get => new Vector3D(0, 0, -1); }

    public Vector3D(double x, double y) : this(x, y, 0) { }
    public Vector3D(Point3D p) : this(p.X, p.Y, p.Z) { }
    /// <summary>
    /// Needs at least two entries to read anything, and the third is used when present. Entries
    /// past index 2 are ignored. A shorter array leaves the components as the parameterless
    /// constructor set them, and null throws on p.Length.
    /// </summary>
    public Vector3D(double[] p) : this()
    {
        if (p.Length >= 2)
        {
           x = p[0];
           y = p[1];
           if (p.Length >= 3)
                z = p[2];
        }
    }
    public Vector3D(Segment s) : this(s.StartPoint, s.EndPoint) { }
    public Vector3D(Vector3D v) : this(v.X, v.Y, v.Z) { }

    /// <summary>
    /// Non-null operands are compared through the 1e-6 tolerance of Equals, not by exact
    /// components.
    /// </summary>
    public static bool operator ==(Vector3D left, Vector3D right)
    {
        if (left is null && right is null)
            return true;
        if (left is null || right is null)
            return false;
        return left.Equals(right);
    }
    public static bool operator !=(Vector3D left, Vector3D right) => !(left == right);
    public static Vector3D operator +(Vector3D u, Vector3D v) => new Vector3D(u.X + v.X, u.Y + v.Y, u.Z + v.Z);
    public static Vector3D operator -(Vector3D u, Vector3D v) => new Vector3D(u.X - v.X, u.Y - v.Y, u.Z - v.Z);
    public static Vector3D operator *(double s, Vector3D v) => new Vector3D(v.X * s, v.Y * s, v.Z * s);
    public static Vector3D operator *(Vector3D v, double s) => new Vector3D(v.X * s, v.Y * s, v.Z * s);
    public static double operator *(Vector3D u, Vector3D v) => Dot(u, v);
    /// <summary>
    /// Only an exactly zero divisor takes the NaN branch, giving three NaN components instead of
    /// per-component infinities.
    /// </summary>
    public static Vector3D operator /(Vector3D v, double s)
    {
        if (s != 0)
            return new Vector3D(v.X / s, v.Y / s, v.Z / s);
        return new Vector3D(double.NaN, double.NaN, double.NaN);
    }
    public override bool Equals(object? other)
    {
        if (other is null)
            return false;
        if (other is not Vector3D)
            return false;
        return Equals(other as Vector3D, 1e-6);
    }
    public override int GetHashCode()
    {
        return (X, Y, Z).GetHashCode();
    }
    /// <summary>
    /// The fourth printed value is the length: (3, 4, 0) prints as (3, 4, 0, 5).
    /// </summary>
    public override string ToString()
    {
        return $"({x}, {y}, {z}, {Length})";
    }

    /// <summary>
    /// Inclusive tolerance: tips exactly precision apart compare equal.
    /// </summary>
    public bool Equals(Vector3D? other, double precision)
    {
        if (other is null)
            return false;
        if (ReferenceEquals(this, other))
            return true;
        return AsPoint.DistanceTo(other.AsPoint) <= precision;
    }
    public double[,] ToArray()
    {
        return new double[,] { { x }, { y }, { z } };
    }
    public double[] ToVector() 
    { 
        return [x, y, z, 1]; 
    }
    public double DistanceTo(Vector3D u) => Distance(this, u);
    public double DistanceSquaredTo(Vector3D u) => DistanceSquared(this, u);
    public void TransformBy(Matrix matrix)
    {
        TransformBy(new Transformation(matrix));
    }

    public static double Distance(Vector3D v, Vector3D u) => Point3D.Distance(v.AsPoint, u.AsPoint);
    public static double DistanceSquared(Vector3D v, Vector3D u) => Point3D.DistanceSquared(v.AsPoint, u.AsPoint);
    public static double Dot(Vector3D u, Vector3D v) => u.X * v.X + u.Y * v.Y + u.Z * v.Z;
    public static Vector3D Cross(Vector3D u, Vector3D v) => new Vector3D(u.Y * v.Z - u.Z * v.Y, u.Z * v.X - u.X * v.Z, u.X * v.Y - u.Y * v.X);
    /// <summary>
    /// Tests the raw cross-product length, which grows with both magnitudes. For (1000, 0, 0) and
    /// (1000, 0.001, 0) the cross product is (0, 0, 1), with length 1, so they are not colinear at
    /// the default precision, although the angle between them is about 1e-6.
    /// </summary>
    public static bool AreColinear(Vector3D u, Vector3D v, double precision = 1e-6) => Cross(u, v).Length < precision;
    public static bool AreCoplanar(Vector3D u, Vector3D v, Vector3D w, double precision = 1e-6) => Math.Abs(Determinant(u, v, w)) < precision;
    /// <summary>
    /// Both require colinearity first, then compare AngleBetween against 0 or π with the same
    /// precision to tell same direction from opposite.
    /// </summary>
    public static bool AreCoincident(Vector3D u, Vector3D v, double precision = 1e-6) => AreColinear(u, v, precision) && AngleBetween(u, v) < precision;
    public static bool AreOpposite(Vector3D u, Vector3D v, double precision = 1e-6) => AreColinear(u, v, precision) && Math.Abs(AngleBetween(u, v) - Math.PI) < precision;
    public static double AngleBetween(Vector3D u, Vector3D v) => Math.Abs(SignedAngleBetween(u, v, Cross(u,v)));
    public static double AngleBetween(Vector3D u, Vector3D v, Vector3D w) => Math.Abs(SignedAngleBetween(u, v, w));
    public static double SignedAngleBetween(Vector3D u, Vector3D v) => SignedAngleBetween(u, v, Cross(u,v));
    /// <summary>
    /// Normalizes clones so the caller's vectors stay unchanged, then passes the Determinant of the
    /// three unit vectors and their dot product to Math.Atan2.
    /// </summary>
    public static double SignedAngleBetween(Vector3D u, Vector3D v, Vector3D w)
    {
        Vector3D tu = (Vector3D)u.Clone();
        Vector3D tv = (Vector3D)v.Clone();
        Vector3D tw = (Vector3D)w.Clone();
        tu.Normalize(); tv.Normalize(); tw.Normalize();
        var cost = Dot(tu, tv);
        return Math.Atan2(Determinant(tu, tv, tw), cost);
    }
    public object Clone()
    {
        return new Vector3D() {X = x, Y = y, Z = z};
    }

    public bool Equals(Vector3D? other)
    {
        return Equals(other, 1e-6);
    }
}
