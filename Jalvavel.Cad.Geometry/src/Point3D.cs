namespace Jalvavel.Cad.Geometry;

using System;
using System.Numerics;
using Jalvavel.Cad.Lib.Metadata;
using Jalvavel.Cad.Geometry.Array;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Geometry.Helpers;
using Jalvavel.Cad.Geometry.Exceptions;
using Jalvavel.Cad.Geometry.Transformations;

/// <summary>
///   Representation of a 3D point in Euclidean space as a tuple with three coordinates.
/// </summary>
public partial class Point3D : ICloneable, IEquatable<Point3D> {
    /// <summary>
    /// X coordinate.
    /// </summary>
    protected double x;

    /// <summary>
    /// Y coordinate.
    /// </summary>
    protected double y;

    /// <summary>
    /// Z coordinate.
    /// </summary>
    protected double z;

    /// <summary>
    ///   Auxiliary properties.
    /// </summary>
    protected Metadata metadata;

    /// <inheritdoc cref="x"/>
    public double X {
        get => x;
        set => x = value;
    }

    /// <inheritdoc cref="y"/>
    public double Y {
        get => y;
        set => y = value;
    }

    /// <inheritdoc cref="z"/>
    public double Z {
        get => z;
        set => z = value;
    }

    /// <inheritdoc cref="metadata"/>
    public Metadata Metadata {
        get => metadata;
        set => metadata = value;
    }

    /// <summary>
    ///  Gets this point as a vector in the Cartesian space.
    /// </summary>
    public Vector3D AsVector => new Vector3D(x, y, z);

    /// <summary>
    ///   Creates an instance of the <see cref="Point3D">Point3D</see> class.
    /// </summary>
    public Point3D(double x, double y) : this(new double[] { x, y, 0.0 }) { }

    /// <summary>
    ///   Creates an instance of the <see cref="Point3D">Point3D</see> class.
    /// </summary>
    public Point3D(double x, double y, double z) : this(new double[] { x, y, z }) { }

    /// <summary>
    ///   Creates an instance of the <see cref="Point3D">Point3D</see> class.
    /// </summary>
    public Point3D(double[] p) : this() {
        // Arrays with fewer than two entries leave every coordinate at its default, a two-entry
        // array leaves Z at its default, and entries past the third are ignored.
        if (p.Length >= 2) {
            X = p[0];
            Y = p[1];
            if (p.Length >= 3)
                Z = p[2];
        }
    }

    /// <summary>
    ///   Creates an instance of the <see cref="Point3D">Point3D</see> class.
    /// </summary>
    public Point3D(Point3D p) : this(p.X, p.Y, p.Z) {
        // Metadata is copied into a new object here, whereas the scalar operators below share the
        // same Metadata reference.
        if (p.Metadata is not null)
            metadata = new(p.Metadata);
    }

    /// <summary>
    /// Equality operator.
    /// </summary>
    /// <param name="left">Left operand.</param>
    /// <param name="right">Right operand.</param>
    /// <returns><see langword="true"/> if objects are the same; otherwise, <see langword="false"/>.</returns>
    public static bool operator ==(Point3D left, Point3D right) {
        if (left is null || right is null)
            return Point3D.Equals(left, right);
        return left.Equals(right);
    }

    /// <summary>
    /// Inequality operator.
    /// </summary>
    /// <param name="left">Left operand.</param>
    /// <param name="right">Right operand.</param>
    /// <returns><see langword="true"/> if objects are different; otherwise, <see langword="false"/>.</returns>
    public static bool operator !=(Point3D left, Point3D right) {
        return !(left == right);
    }

    /// <summary>
    /// Addition operator.
    /// </summary>
    /// <param name="p">Point.</param>
    /// <param name="u">Vector.</param>
    /// <returns>A new instance of the <see cref="Point3D">Point3D</see> class.</returns>
    public static Point3D operator +(Point3D p, Vector3D u) {
        // The result carries no Metadata from either operand.
        return new Point3D(p.X + u.X, p.Y + u.Y, p.Z + u.Z);
    }

    /// <summary>
    /// Subtraction operator.
    /// </summary>
    /// <param name="p">Point.</param>
    /// <param name="u">Vector.</param>
    /// <returns>A new instance of the <see cref="Point3D">Point3D</see> class.</returns>
    public static Point3D operator -(Point3D p, Vector3D u) {
        return new Point3D(p.X - u.X, p.Y - u.Y, p.Z - u.Z);
    }

    /// <summary>
    /// Addition operator.
    /// </summary>
    /// <param name="a">Left operand.</param>
    /// <param name="b">Right operand.</param>
    /// <returns>A new instance of the <see cref="Point3D">Point3D</see> class.</returns>
    public static Point3D operator +(Point3D a, Point3D b) {
        return new Point3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
    }

    /// <summary>
    /// Subtraction operator.
    /// </summary>
    /// <param name="a">Left operand.</param>
    /// <param name="b">Right operand.</param>
    /// <returns>A new instance of the <see cref="Point3D">Point3D</see> class.</returns>
    public static Point3D operator -(Point3D a, Point3D b) {
        return new Point3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
    }

    /// <summary>
    /// Multiplication operator.
    /// </summary>
    /// <param name="p">Point.</param>
    /// <param name="s">Scalar.</param>
    /// <returns>A new instance of the <see cref="Point3D">Point3D</see> class.</returns>
    public static Point3D operator *(Point3D p, double s) {
        // The new point shares the Metadata instance of the source point.
        return new Point3D(p.X * s, p.Y * s, p.Z * s) { Metadata = p.Metadata };
    }

    /// <summary>
    /// Multiplication operator.
    /// </summary>
    /// <param name="s">Scalar.</param>
    /// <param name="p">Point.</param>
    /// <returns>A new instance of the <see cref="Point3D">Point3D</see> class.</returns>
    public static Point3D operator *(double s, Point3D p) {
        return new Point3D(p.X * s, p.Y * s, p.Z * s) { Metadata = p.Metadata };
    }

    /// <summary>
    /// Division operator.
    /// </summary>
    /// <param name="p">Point.</param>
    /// <param name="s">Scalar.</param>
    /// <returns>A new instance of the <see cref="Point3D">Point3D</see> class.</returns>
    public static Point3D operator /(Point3D p, double s) {
        // Only an exact zero divisor is rejected; very small nonzero values still divide.
        if (s != 0) return new Point3D(p.X / s, p.Y / s, p.Z / s) { Metadata = p.Metadata };

        throw new DivideByZeroException();
    }

    /// <summary>
    /// Division operator.
    /// </summary>
    /// <param name="s">Scalar.</param>
    /// <param name="p">Point.</param>
    /// <returns>A new instance of the <see cref="Point3D">Point3D</see> class.</returns>
    public static Point3D operator /(double s, Point3D p) {
        if (s != 0) return new Point3D(p.X / s, p.Y / s, p.Z / s) { Metadata = p.Metadata };

        throw new DivideByZeroException();
    }

    /// <summary>
    /// Equals object override.
    /// </summary>
    /// <param name="other">Instance of <see cref="object"/> being compared to this.</param>
    /// <returns><see langword="true" /> if object are the same type and have the same values; otherwise, <see langword="false" />.</returns>
    public override bool Equals(object? other) {
        if (other is null || other is not Point3D)
            return false;
        return this.Equals(other as Point3D);
    }

    /// <summary>
    /// This method returns the hash code.
    /// </summary>
    /// <returns>Hash value.</returns>
    public override int GetHashCode() {
        // Equality allows a distance tolerance, so points that compare equal may differ in their
        // coordinates; the hash therefore cannot depend on them.
        return 0;
    }

    /// <summary>
    /// This methods converts an instance into its string representation.
    /// </summary>
    /// <returns>String representation of the object.</returns>
    public override string ToString() {
        // Each coordinate is written with four decimals using the current culture's format.
        return x.ToString("F4") + ", " + y.ToString("F4") + ", " + z.ToString("F4");
    }

    /// <summary>
    /// Indicates whether two objects are equal or not.
    /// </summary>
    /// <param name="other">Another instance of the same object.</param>
    /// <param name="precision">Tolerance value for comparison.</param>
    /// <returns><see langword="true"/> if objects are the same; otherwise, <see langword="false"/>.</returns>
    public bool Equals(Point3D? other, double precision) {
        if (other is null)
            return false;

        if (ReferenceEquals(this, other))
            return true;

        // The tolerance is a Euclidean distance, not a per-axis limit: (0,0,0) and (7e-7,7e-7,0)
        // are about 9.9e-7 apart and count as equal at 1e-06. They must also have Metadata that
        // compares equal with ==.
        if (DistanceTo(other) <= precision)
            return Metadata == other.Metadata;

        return false;
    }

    /// <summary>
    ///  This method is used to convert the current point to an array.
    /// </summary>
    /// <returns><see cref="AsVector">Instance</see> members: X, Y, Z in an array.</returns>
    public double[,] ToArray() => new double[,] { { x }, { y }, { z } };

    /// <summary>
    ///  This method is used to convert the current point dimension from three to four.
    /// </summary>
    /// <returns>Vector with X, Y, Z and 1.</returns>
    public double[] ToVector() => new double[] { x, y, z, 1 };

    /// <summary>
    /// This method is used to convert the current point to an array and add the dimension 4 to it.
    /// </summary>
    /// <returns><see cref="AsVector">Instance</see> members: X, Y, Z and 1 in an array.</returns>
    public double[,] ToVectorArray() => new double[,] { { x }, { y }, { z }, { 1.0 } };

    /// <summary>
    /// This method is used to convert the current point dimension from three to four using the weight 1.
    /// </summary>
    /// <returns>A new instance of <see cref="Point4D">Point4D</see>.</returns>
    public Point4D ToPoint4D() => new(x, y, z, 1.0) { Metadata = Metadata };

    /// <summary>
    ///   Calculates the squared distance between the current point and the informed one.
    /// </summary>
    /// <param name="otherPoint">Another point from which the distance is desired to be calculated.</param>
    /// <returns>Squared distance from point.</returns>
    public double DistanceSquared(Point3D otherPoint) {
        // The squared form skips the square root and is enough for comparing distances.
        return Point3D.DistanceSquared(this, otherPoint);
    }

    /// <summary>
    ///   Calculates the distance between the current point and the informed one.
    /// </summary>
    /// <param name="otherPoint">Another point from which the distance is desired to be calculated.</param>
    /// <returns>Distance from point.</returns>
    public double DistanceTo(Point3D otherPoint) {
        return Point3D.Distance(this, otherPoint);
    }

    /// <summary>
    ///   Gets the distance of this instance to a specific segment.
    /// </summary>
    /// <param name="segment">A <see cref="Curves.Segment">Segment</see> class.</param>
    /// <returns>Distance from point.</returns>
    public double DistanceTo(Segment segment) {
        if (!segment.IsValid) 
            throw new InvalidCurveException("The segment is not valid. Unable to calculate the distance.");
        
        return GeometryHelper.Distance(this, segment);
    }

    /// <summary>
    ///   Gets the distance of this instance to a specific plane.
    /// </summary>
    /// <param name="plane">A <see cref="Surfaces.PlanarSurface">PlanarSurface</see> class.</param>
    /// <returns>Distance from point.</returns>
    public double DistanceTo(PlanarSurface plane) {
        if (!plane.IsValid) 
            throw new InvalidSurfaceException("The surface is not valid. Unable to calculate the distance.");
        
        return GeometryHelper.Distance(this, plane);
    }

    /// <summary>
    /// Indicates whether this <see cref="Point3D">Point3D</see> is on a <see cref="Surfaces.Plane">Plane</see> or not, based on the precision established in the operation.
    /// </summary>
    /// <param name="plane">A <see cref="Surfaces.Plane">Plane</see> class.</param>
    /// <param name="precision">Tolerance value for comparison. By default it is 1e-06.</param>
    /// <returns><see langword="true"/> if point is on plane; <see langword="false"/> otherwise.</returns>
    /// <exception cref="InvalidSurfaceException">Thrown when the informed <see cref="Surfaces.Plane">Plane</see> is invalid.</exception> 
    public bool IsOn(PlanarSurface plane, double precision = 1e-06) {
        if (!plane.IsValid) 
            throw new InvalidSurfaceException("The surface is not valid. Unable to verify the condition.");
        
        // The point counts as on the plane only when the absolute value of the plane equation is
        // strictly below the tolerance.
        return Math.Abs(plane.Equation.Evaluate(this)) < precision;
    }

    /// <summary>
    /// Indicates whether this <see cref="Point3D">Point3D</see> is on a <see cref="Curves.Line">Line</see> or not, based on the precision established in the operation.
    /// </summary>
    /// <param name="line">A <see cref="Curves.Line">Line</see> class.</param>
    /// <param name="precision">Tolerance value for comparison. By default it is 1e-06.</param>
    /// <returns><see langword="true"/> if point is on line; <see langword="false"/> otherwise.</returns>
    /// <exception cref="InvalidCurveException">Thrown when the informed <see cref="Curves.Line">Line</see> is invalid.</exception> 
    public bool IsOn(Line line, double precision = 1e-06) {
        if (!line.IsValid) 
            throw new InvalidCurveException("The line is not valid. Unable to verify the condition.");
        
        // This direction runs from the line's anchor point to this point and is normalized before
        // being compared with the line's direction.
        var direction = new Vector3D(line.Point, this);
        direction.Normalize();

        // Accepting either the same or the opposite direction covers points on both sides of the
        // anchor point.
        return Vector3D.AreCoincident(direction, line.Direction, precision) || Vector3D.AreOpposite(direction, line.Direction, precision);
    }

    /// <summary>
    /// Indicates whether this <see cref="Point3D">Point3D</see> is on a <see cref="Curves.Circle">Circle</see> or not, based on the precision established in the operation.
    /// </summary>
    /// <param name="circle">A <see cref="Curves.Circle">Circle</see> class.</param>
    /// <param name="precision">Tolerance value for comparison. By default it is 1e-06.</param>
    /// <returns><see langword="true"/> if point is on line; <see langword="false"/> otherwise.</returns>
    /// <exception cref="InvalidCurveException">Thrown when the informed <see cref="Curves.Circle">Circle</see> is invalid.</exception> 
    public bool IsOn(Circle circle, double precision = 1e-06) {
        if (!circle.IsValid)
            throw new InvalidCurveException("The circle is not valid. Unable to verify the condition.");
        
        // Both tests must pass: the distance to the center must match the radius, and the point
        // must lie on the circle's plane. For radius 5, a point 5.0000005 from the center passes
        // the first test.
        if (Math.Abs(circle.Center.DistanceTo(this) - circle.Radius) < precision && IsOn(circle.Plane, precision))
            return true;

        return false;
    }

    /// <summary>
    ///   Transformation operation by vector.
    /// </summary>
    /// <param name="v">Destination vector.</param>
    public void Translate(Vector3D v) {
        TransformBy(new Translation(v));
    }

    /// <summary>
    ///   Transformation operation by matrix.
    /// </summary>
    /// <param name="matrix">Destination matrix.</param>
    public void TransformBy(Matrix matrix) {
        TransformBy(new Transformation(matrix));
    }

    /// <summary>
    ///   Calculates the squared distance between two points.
    /// </summary>
    /// <param name="p0">First point.</param>
    /// <param name="p1">Second point.</param>
    /// <returns>Squared distance between two points.</returns>
    public static double DistanceSquared(Point3D p0, Point3D p1) {
        var dx = p1.X - p0.X;
        var dy = p1.Y - p0.Y;
        var dz = p1.Z - p0.Z;
        // From (0,0,0) to (1,2,2) this gives 1 + 4 + 4 = 9, so the distance is 3.
        return dx * dx + dy * dy + dz * dz;
    }

    /// <summary>
    ///   Calculates the distance between two points.
    /// </summary>
    /// <param name="p0">First point.</param>
    /// <param name="p1">Second point.</param>
    /// <returns>Distance between two points.</returns>
    public static double Distance(Point3D p0, Point3D p1) {
        return Math.Sqrt(DistanceSquared(p0, p1));
    }

    /// <summary>
    /// Clone method.
    /// </summary>
    /// <returns>Cloned object.</returns>
    /// <remarks>
    ///   Inheritance: this method must be overridden in child classes to perform a cast with the respective <i><c>as</c></i> operator to ensure type safety.
    /// </remarks>
    public virtual object Clone() {
        // Only the coordinates are copied; Metadata is not carried over. Derived types must
        // override this method to return their own type.
        return new Point3D(x, y, z);
    }

    /// <summary>
    /// Indicates whether two objects are equal or not.
    /// </summary>
    /// <param name="other">Another instance of the same object.</param>
    /// <returns><see langword="true"/> if objects are the same; otherwise, <see langword="false"/>.</returns>
    public bool Equals(Point3D? other) => Equals(other, 1e-06);
}
