// Written for Rotation.GetAxis and GetAngle, which read the rotation as a quaternion.
using System;

namespace Jalvavel.Cad.Geometry.Transformations;

/// <summary>
/// A quaternion W + X·i + Y·j + Z·k.
/// </summary>
public class Quaternion
{
    public double W { get; set; }

    public double X { get; set; }

    public double Y { get; set; }

    public double Z { get; set; }

    public Quaternion(double w, double x, double y, double z)
    {
        W = w;
        X = x;
        Y = y;
        Z = z;
    }

    /// <summary>
    /// The vector part (X, Y, Z).
    /// </summary>
    public Vector3D AsVector => new Vector3D(X, Y, Z);
}
