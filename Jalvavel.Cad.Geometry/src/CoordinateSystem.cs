namespace Jalvavel.Cad.Geometry;

using System;
using Jalvavel.Cad.Lib.Metadata;
using Jalvavel.Cad.Geometry.Array;
using Jalvavel.Cad.Geometry.Transformations;

/// <summary>
///   Representation of a 3D right-handed orthogonal coordinate system.
/// </summary>
public partial class CoordinateSystem : ICloneable, IEquatable<CoordinateSystem> {
    /// <summary>
    /// Origin of the coordinate system.
    /// </summary>
    private Point3D origin;

    /// <summary>
    ///   Unit vector.
    /// </summary>
    private Vector3D axisX;

    /// <summary>
    /// Unit vector.
    /// </summary>
    private Vector3D axisY;

    /// <summary>
    ///  Unit vector.
    /// </summary>
    private Vector3D axisZ;

    /// <summary>
    ///   Auxiliary properties.
    /// </summary>
    private Metadata metadata;

    /// <inheritdoc cref="origin"/>
    public Point3D Origin {
        get => origin;
        set => origin = value;
    }

    /// <inheritdoc cref="axisX"/>
    public Vector3D AxisX {
        get => axisX;
        set => axisX = value;
    }

    /// <inheritdoc cref="axisY"/>
    public Vector3D AxisY {
        get => axisY;
        set => axisY = value;
    }

    /// <inheritdoc cref="axisZ"/>
    public Vector3D AxisZ {
        // Z is computed as X cross Y on first read and then cached in the field, so later changes
        // to X or Y do not update it until Z is set again. If X or Y is null, the global Z axis is
        // used instead.
        get => axisZ ??= (AxisX is not null && AxisY is not null ? Vector3D.Cross(AxisX, AxisY) : Vector3D.AxisZ);
        set => axisZ = value;
    }

    /// <inheritdoc cref="metadata"/>
    public Metadata Metadata {
        get => metadata;
        set => metadata = value;
    }

    /// <summary>
    ///   Creates an instance of the <see cref="CoordinateSystem">CoordinateSystem</see> class.
    /// </summary>
    public CoordinateSystem() : this(new Point3D(), Vector3D.AxisX, Vector3D.AxisY, null) { }

    /// <summary>
    ///   Creates an instance of the <see cref="CoordinateSystem">CoordinateSystem</see> class.
    /// </summary>
    /// <param name="cs"><see cref="CoordinateSystem">CoordinateSystem</see>.</param>
    public CoordinateSystem(CoordinateSystem cs) : this(cs.Origin, cs.AxisX, cs.AxisY, cs.AxisZ) { }

    /// <summary>
    /// Equality operator.
    /// </summary>
    /// <param name="left">Left operand.</param>
    /// <param name="right">Right operand.</param>
    /// <returns><see langword="true"/> if objects are the same; otherwise, <see langword="false"/>.</returns>
    public static bool operator ==(CoordinateSystem left, CoordinateSystem right) {
        if (left is null || right is null)
            return CoordinateSystem.Equals(left, right);
        return left.Equals(right);
    }

    /// <summary>
    /// Inequality operator.
    /// </summary>
    /// <param name="left">Left operand.</param>
    /// <param name="right">Right operand.</param>
    /// <returns><see langword="true"/> if objects are different; otherwise, <see langword="false"/>.</returns>
    public static bool operator !=(CoordinateSystem left, CoordinateSystem right) {
        return !(left == right);
    }

    /// <summary>
    /// Equals object override.
    /// </summary>
    /// <param name="other">Instance of <see cref="object"/> being compared to this.</param>
    /// <returns><see langword="true" /> if object are the same type and have the same values; otherwise, <see langword="false" />.</returns>
    public override bool Equals(object? other) {
        if (other is null || other is not CoordinateSystem)
            return false;
        return this.Equals(other as CoordinateSystem);
    }

    /// <summary>
    /// This method returns the hash code.
    /// </summary>
    /// <returns>Hash value.</returns>
    public override int GetHashCode() {
        // Reading AxisZ here can compute and cache Z as a side effect.
        return (this.Origin, this.AxisX, this.AxisY, this.AxisZ).GetHashCode();
    }

    /// <summary>
    /// This methods converts an instance into its string representation.
    /// </summary>
    /// <returns>String representation of the object.</returns>
    public override string ToString() {
        return "{ Origin: " + origin.ToString() + "; Versor X: " + axisX.ToString() + "; Versor Y: " + axisY.ToString() + "; Versor Z: " + AxisZ.ToString() + " }";
    }

    /// <summary>
    /// Indicates whether two objects are equal or not.
    /// </summary>
    /// <param name="other">Another instance of the same object.</param>
    /// <param name="precision">Tolerance value for comparison.</param>
    /// <returns><see langword="true"/> if objects are the same; otherwise, <see langword="false"/>.</returns>
    public bool Equals(CoordinateSystem? other, double precision) {
        if (other is null)
            return false;

        if (ReferenceEquals(this, other))
            return true;

        // Origin and all three axes must match within the tolerance, and Metadata must also
        // compare equal with ==.
        if (Origin.Equals(other.Origin, precision) && 
            AxisX.Equals(other.AxisX, precision) &&
            AxisY.Equals(other.AxisY, precision) && 
            AxisZ.Equals(other.AxisZ, precision))
            return Metadata == other.Metadata;

        return false;
    }

    /// <summary>
    ///  Normalizes the versors.
    /// </summary>
    public void Normalize() {
        // Axes are normalized in place and null axes are skipped; a Z that was never computed
        // stays null and is later derived from the normalized X and Y.
        if (AxisX is not null)
            AxisX.Normalize();
        if (AxisY is not null)
            AxisY.Normalize();
        if (axisZ is not null)
            axisZ.Normalize();
    }

    /// <summary>
    ///   Builds a transformation matrix between a local coordinate system and the world (or global) coordinate system.
    /// </summary>
    /// <returns>4x4 transformation matrix.</returns>
    public Transformation FromGlobalToLocal() {
        // If the local-to-global matrix cannot be inverted, the exception is swallowed and a
        // Transformation made by its parameterless constructor is returned instead.
        try {
            return new Transformation(Matrix.Inverse(FromLocalToGlobal().Matrix));
        } catch { }

        return new Transformation();
    }

    /// <summary>
    ///   Builds a transformation matrix from a local coordinate system to another one.
    /// </summary>
    /// <param name="target">Another <see cref="CoordinateSystem">CoordinateSystem</see>.</param>
    /// <returns>4x4 transformation matrix.</returns>
    public Transformation ToAnotherCS(CoordinateSystem target) {
        // This CS's local-to-global step is applied first, then the target's global-to-local step;
        // the product reads right to left.
        Transformation transf = FromLocalToGlobal();
        return target.FromGlobalToLocal() * transf;
    }

    /// <summary>
    ///   Builds a transformation matrix from another local coordinate system to this one.
    /// </summary>
    /// <param name="origin">Another <see cref="CoordinateSystem">CoordinateSystem</see>.</param>
    /// <returns>4x4 transformation matrix.</returns>
    public Transformation FromAnotherCS(CoordinateSystem origin) {
        // The other system's local coordinates are first taken to global, then into this system's
        // local coordinates.
        Transformation transf = origin.FromLocalToGlobal();
        return FromGlobalToLocal() * transf;
    }

    /// <summary>
    ///   Transformation operation by matrix.
    /// </summary>
    /// <param name="matrix">Destination matrix.</param>
    public void TransformBy(Matrix matrix) {
        TransformBy(new Transformation(matrix));
    }

    /// <summary>
    /// Clone method.
    /// </summary>
    /// <returns>Cloned object.</returns>
    public object Clone() {
        // The clone shares origin and axis instances with this system and does not carry Metadata.
        return new CoordinateSystem(this);
    }

    /// <summary>
    /// Indicates whether two objects are equal or not.
    /// </summary>
    /// <param name="other">Another instance of the same object.</param>
    /// <returns><see langword="true"/> if objects are the same; otherwise, <see langword="false"/>.</returns>
    public bool Equals(CoordinateSystem? other) => Equals(other, 1e-06);
}
