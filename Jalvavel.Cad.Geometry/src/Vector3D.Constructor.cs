// Written to fill the members of Vector3D that the project calls and this piece had lost.
using System;
using Jalvavel.Cad.Geometry.Transformations;

namespace Jalvavel.Cad.Geometry;

public partial class Vector3D
{
    public Vector3D() : this(0.0, 0.0, 0.0) { }

    public Vector3D(double x, double y, double z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    /// <summary>
    /// The vector from p0 to p1.
    /// </summary>
    public Vector3D(Point3D p0, Point3D p1) : this(p1.X - p0.X, p1.Y - p0.Y, p1.Z - p0.Z) { }

    /// <summary>
    /// Scales this vector to unit length; a zero vector is left as it is.
    /// </summary>
    public void Normalize()
    {
        double length = Length;
        if (length == 0)
            return;
        x /= length;
        y /= length;
        z /= length;
    }

    /// <summary>
    /// The determinant of the 3x3 matrix with rows u, v, w (the triple product u · (v × w)).
    /// </summary>
    public static double Determinant(Vector3D u, Vector3D v, Vector3D w) => Dot(u, Cross(v, w));

    /// <summary>
    /// Applies the linear part of the transformation; a direction is not moved by translations.
    /// </summary>
    public void TransformBy(Transformation transformation)
    {
        var r = transformation.Apply(x, y, z, 0.0);
        x = r[0];
        y = r[1];
        z = r[2];
    }
}
