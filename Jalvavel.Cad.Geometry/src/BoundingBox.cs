namespace Jalvavel.Cad.Geometry;

using System;
using System.Numerics;
using Jalvavel.Cad.Lib.Metadata;
using Jalvavel.Cad.Geometry.Array;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Geometry.Transformations;

/// <summary>
///   Representation of a 3D aligned-axis BoundingBox.
/// </summary>
/// <remarks>
///   An axis-aligned bounding box (AABB) is an allegedly cuboid-shaped bounding box whose edges are parallel to the coordinate axes.
///   It is a kind of axis-aligned minimum bounding box (AABB) applied to other geometrical figures rather than just to polygons.
/// </remarks>
public partial class BoundingBox : ICloneable, IEquatable<BoundingBox> {

    /// <summary>
    /// Minimum 3D point.
    /// </summary>
    private Point3D min;

    /// <summary>
    /// Maximum 3D point.
    /// </summary>
    private Point3D max;

    /// <summary>
    ///   Auxiliary properties.
    /// </summary>
    private Metadata metadata;

    /// <inheritdoc cref="min"/>
    public Point3D Min {
        get => min;
        set => min = value;
    }

    /// <inheritdoc cref="max"/>
    public Point3D Max {
        get => max;
        set => max = value;
    }

    /// <inheritdoc cref="metadata"/>
    public Metadata Metadata {
        get => metadata;
        set => metadata = value;
    }

    /// <inheritdoc cref="Min"/>
    public double Xmin => Min.X;

    /// <inheritdoc cref="Min"/>
    public double Ymin => Min.Y;

    /// <inheritdoc cref="Min"/>
    public double Zmin => Min.Z;

    /// <inheritdoc cref="Max"/>
    public double Xmax => Max.X;

    /// <inheritdoc cref="Max"/>
    public double Ymax => Max.Y;

    /// <inheritdoc cref="Max"/>
    public double Zmax => Max.Z;

    /// <summary>
    ///   Geometric center.
    /// </summary>
    public Point3D Center => new Segment(min, max).PointAt(0.5);

    /// <summary>
    ///   Creates an instance of the <see cref="BoundingBox">BoundingBox</see> class with two points.
    /// </summary>
    /// <remarks>
    ///   For a valid BondingBox all minimum components must be smaller that the correspondent maximum components.
    /// </remarks>
    /// <param name="min">Minimum 3D point.</param>
    /// <param name="max">Maximum 3D point.</param>
    public BoundingBox(Point3D min, Point3D max) : this() {
        // The given points are stored as references and nothing checks that each Min component is
        // at most the matching Max component.
        Min = min;
        Max = max;
    }

    /// <summary>
    ///   Creates an instance of the <see cref="BoundingBox">BoundingBox</see> class.
    /// </summary>
    /// <param name="bbox"><see cref="BoundingBox">BoundingBox</see>.</param>
    public BoundingBox(BoundingBox bbox) : this(bbox.Min, bbox.Max) { }

    /// <summary>
    /// Equality operator.
    /// </summary>
    /// <param name="left">Left operand.</param>
    /// <param name="right">Right operand.</param>
    /// <returns><see langword="true"/> if objects are the same; otherwise, <see langword="false"/>.</returns>
    public static bool operator ==(BoundingBox left, BoundingBox right) {
        // If either side is null, the static object.Equals gives true only when both are null, so
        // the instance Equals is never called on a null reference.
        if (left is null || right is null)
            return BoundingBox.Equals(left, right);
        return left.Equals(right);
    }

    /// <summary>
    /// Inequality operator.
    /// </summary>
    /// <param name="left">Left operand.</param>
    /// <param name="right">Right operand.</param>
    /// <returns><see langword="true"/> if objects are different; otherwise, <see langword="false"/>.</returns>
    public static bool operator !=(BoundingBox left, BoundingBox right) {
        return !(left == right);
    }

    /// <summary>
    /// Equals object override.
    /// </summary>
    /// <param name="other">Instance of <see cref="object"/> being compared to this.</param>
    /// <returns><see langword="true" /> if object are the same type and have the same values; otherwise, <see langword="false" />.</returns>
    public override bool Equals(object? other) {
        // The type test runs first, so the cast below never produces null.
        if (other is null || other is not BoundingBox)
            return false;
        return this.Equals(other as BoundingBox);
    }

    /// <summary>
    /// This method returns the hash code.
    /// </summary>
    /// <returns>Hash value.</returns>
    public override int GetHashCode() {
        // Only the two corners feed the hash; Metadata is left out even though equality compares
        // it.
        return (this.Min, this.Max).GetHashCode();
    }

    /// <summary>
    /// This methods converts an instance into its string representation.
    /// </summary>
    /// <returns>String representation of the object.</returns>
    public override string ToString() {
        return "{ Min: " + min.ToString() + "; Max: " + max.ToString() + " }";
    }

    /// <summary>
    /// Indicates whether two objects are equal or not.
    /// </summary>
    /// <param name="other">Another instance of the same object.</param>
    /// <param name="precision">Tolerance value for comparison.</param>
    /// <returns><see langword="true"/> if objects are the same; otherwise, <see langword="false"/>.</returns>
    public bool Equals(BoundingBox? other, double precision) {
        if (other is null)
            return false;

        if (ReferenceEquals(this, other))
            return true;

        // Each corner is matched by Euclidean distance within the tolerance, and even matching
        // corners count as different unless the Metadata objects also compare equal with ==.
        if (Min.Equals(other.Min, precision) &&
            Max.Equals(other.Max, precision))
            return Metadata == other.Metadata;

        return false;
    }


    /// <summary>
    /// Projects both corners onto the plane, expresses them in the plane's own coordinates and
    /// returns the absolute per-axis differences, so swapping Min and Max gives the same result.
    /// For a plane whose coordinate system is the global one, Min (0,0,0) and Max (2,3,5) give dX 2
    /// and dY 3.
    /// </summary>
    public (double dX, double dY, double dZ) GetDimensions(PlanarSurface plane, double precision = 1e-06) {
        
        var projectedMinimumPoint = Min.ProjectTo(plane, precision);
        var projectedMaximumPoint = Max.ProjectTo(plane, precision);
        
        // One inverse matrix is built and reused for both corners instead of being inverted twice.
        var transformationMatrix = plane.CS.FromGlobalToLocal();
        
        // TransformBy changes the projected points in place, so both must be transformed before
        // the deltas are taken.
        projectedMinimumPoint.TransformBy(transformationMatrix);
        projectedMaximumPoint.TransformBy(transformationMatrix);

        var deltaX = Math.Abs(projectedMaximumPoint.X - projectedMinimumPoint.X);
        var deltaY = Math.Abs(projectedMaximumPoint.Y - projectedMinimumPoint.Y);
        var deltaZ = Math.Abs(projectedMaximumPoint.Z - projectedMinimumPoint.Z);

        return (deltaX, deltaY, deltaZ);
    }

    /// <summary>
    /// Clone method.
    /// </summary>
    /// <returns>Cloned object.</returns>
    public object Clone() {
        // The copy constructor hands over the same Min and Max instances and does not copy
        // Metadata, so the clone shares its corner points with this box.
        return new BoundingBox(this);
    }

    /// <summary>
    /// Indicates whether two objects are equal or not.
    /// </summary>
    /// <param name="other">Another instance of the same object.</param>
    /// <returns><see langword="true"/> if objects are the same; otherwise, <see langword="false"/>.</returns>
    public bool Equals(BoundingBox? other) => Equals(other, 1e-06);
}
