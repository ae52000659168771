namespace Jalvavel.Cad.Geometry;

using System;
using System.Numerics;
using Jalvavel.Cad.Lib.Metadata;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Exceptions;
using Jalvavel.Cad.Geometry.Surfaces;

/// <summary>
///   Representation of a point in the projective space which is represented by four-dimensional homogeneous coordinates.
/// </summary>
public class Point4D : Point3D, ICloneable, IEquatable<Point4D> {
    /// <summary>
    /// W coordinate.
    /// </summary>
    private double w;

    /// <inheritdoc cref="w"/>
    public double W {
        get => w;
        set => w = value;
    }

    /// <summary>
    ///   Creates an instance of the <see cref="Point4D">Point4D</see> class.
    /// </summary>
    public Point4D() : base() {
        // The weight defaults to 1, the same weight ToPoint4D uses.
        w = 1;
    }

    /// <summary>
    ///   Creates an instance of the <see cref="Point4D">Point4D</see> class.
    /// </summary>
    public Point4D(double x, double y, double z) : base(x, y, z) {
        w = 1;
    }

    /// <summary>
    ///   Creates an instance of the <see cref="Point4D">Point4D</see> class.
    /// </summary>
    public Point4D(double x, double y, double z, double w) : base(x, y, z) {
        this.w = w;
    }

    /// <summary>
    ///   Creates an instance of the <see cref="Point4D">Point4D</see> class.
    /// </summary>
    public Point4D(Point3D point) : base(point.X, point.Y, point.Z) {
        w = 1;
    }

    /// <summary>
    ///   Creates an instance of the <see cref="Point4D">Point4D</see> class.
    /// </summary>
    public Point4D(Point3D point, double w) : base(point.X, point.Y, point.Z) {
        this.w = w;
    }

    /// <summary>
    ///   Creates an instance of the <see cref="Point4D">Point4D</see> class.
    /// </summary>
    public Point4D(double[] p) : base(p) {
        // W is taken only from a fourth entry; shorter arrays leave W at its default.
        if (p.Length >= 4)
            W = p[3];
    }

    /// <summary>
    ///   Creates an instance of the <see cref="Point4D">Point4D</see> class.
    /// </summary>
    public Point4D(double[] p, double w) : base(p) {
        // The explicit weight is used even when the array has a fourth entry.
        this.w = w;
    }

    /// <summary>
    ///   Creates an instance of the <see cref="Point4D">Point4D</see> class.
    /// </summary>
    public Point4D(Point4D p) : base(p) {
        // The base copy constructor copies Metadata into a new object; W is then copied here.
        w = p.W;
    }

    /// <summary>
    /// Equality operator.
    /// </summary>
    /// <param name="left">Left operand.</param>
    /// <param name="right">Right operand.</param>
    /// <returns><see langword="true"/> if objects are the same; otherwise, <see langword="false"/>.</returns>
    public static bool operator ==(Point4D left, Point4D right) {
        // Both null gives true and exactly one null gives false, so Equals is never called on
        // null.
        if (left is null || right is null)
            return Point4D.Equals(left, right);
        return left.Equals(right);
    }

    /// <summary>
    /// Inequality operator.
    /// </summary>
    /// <param name="left">Left operand.</param>
    /// <param name="right">Right operand.</param>
    /// <returns><see langword="true"/> if objects are different; otherwise, <see langword="false"/>.</returns>
    public static bool operator !=(Point4D left, Point4D right) {
        return !(left == right);
    }

    /// <summary>
    /// Equals object override.
    /// </summary>
    /// <param name="other">Instance of <see cref="object"/> being compared to this.</param>
    /// <returns><see langword="true" /> if object are the same type and have the same values; otherwise, <see langword="false" />.</returns>
    public override bool Equals(object? other) {
        if (other is null || other is not Point4D)
            return false;
        return this.Equals(other as Point4D);
    }

    /// <summary>
    /// This method returns the hash code.
    /// </summary>
    /// <returns>Hash value.</returns>
    public override int GetHashCode() {
        // Equality allows a tolerance, so the point's hash, which depends on no coordinate, is kept.
        return base.GetHashCode();
    }

    /// <summary>
    /// This methods converts an instance into its string representation.
    /// </summary>
    /// <returns>String representation of the object.</returns>
    public override string ToString() {
        // The weight is written with two decimals, after the three four-decimal coordinates.
        return base.ToString() + ", " + w.ToString("F2");
    }

    /// <summary>
    /// Indicates whether two objects are equal or not.
    /// </summary>
    /// <param name="other">Another instance of the same object.</param>
    /// <param name="precision">Tolerance value for comparison.</param>
    /// <returns><see langword="true"/> if objects are the same; otherwise, <see langword="false"/>.</returns>
    public bool Equals(Point4D? other, double precision) {
        if (other is null)
            return false;

        if (ReferenceEquals(this, other))
            return true;

        // The spatial distance and the weight are checked separately: the same XYZ with W 1 and W
        // 1.5 is not equal.
        if (DistanceTo(other) > precision)
            return false;
        
        if (Math.Abs(w - other.W) > precision)
            return false;
        
        return Metadata == other.Metadata;
    }

    /// <summary>
    ///   Projects this point onto a plane in a plane normal direction.
    /// </summary>
    /// <remarks>
    ///   Since this instance is 4-dimensional, it is projected with its weight (W).
    /// </remarks>
    /// <param name="plane">The reference <see cref="Surfaces.PlanarSurface">PlanarSurface</see> to be projected.</param>
    /// <param name="precision">Tolerance for the plane's normal test.</param>
    /// <returns>A projected <see cref="Point4D">Point4D</see> instance.</returns>
    public override Point3D ProjectTo(PlanarSurface plane, double precision = 1e-06) {
        if (plane is null)
            throw new ArgumentNullException(nameof(plane));
        
        // The base projection handles only X, Y and Z; the weight is copied over unchanged and
        // Metadata is shared by reference.
        var projectedPoint = base.ProjectTo(plane, precision);
        
        return new Point4D {
            X = projectedPoint.X,
            Y = projectedPoint.Y,
            Z = projectedPoint.Z,
            W = W,
            Metadata = Metadata
        };
    }

    /// <summary>
    /// Clone method.
    /// </summary>
    /// <returns>Cloned object.</returns>
    public override object Clone() {
        return new Point4D(this);
    }

    /// <summary>
    /// Indicates whether two objects are equal or not.
    /// </summary>
    /// <param name="other">Another instance of the same object.</param>
    /// <returns><see langword="true"/> if objects are the same; otherwise, <see langword="false"/>.</returns>
    public bool Equals(Point4D? other) => Equals(other, 1e-06);
}
