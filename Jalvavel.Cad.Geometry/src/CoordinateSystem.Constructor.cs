// Written to fill the members of CoordinateSystem that the project calls and this piece had lost.
using System;
using Jalvavel.Cad.Geometry.Array;
using Jalvavel.Cad.Geometry.Transformations;

namespace Jalvavel.Cad.Geometry;

public partial class CoordinateSystem
{
    /// <summary>
    /// Z is derived from X and Y on first read.
    /// </summary>
    public CoordinateSystem(Point3D origin, Vector3D axisX, Vector3D axisY) : this(origin, axisX, axisY, null) { }

    /// <summary>
    /// The given instances are stored as they are; a null Z is derived from X and Y on first read.
    /// </summary>
    public CoordinateSystem(Point3D origin, Vector3D axisX, Vector3D axisY, Vector3D axisZ)
    {
        this.origin = origin;
        this.axisX = axisX;
        this.axisY = axisY;
        this.axisZ = axisZ;
    }

    /// <summary>
    ///   Builds the transformation from this local coordinate system to the global one: the axes
    ///   are the columns of the linear block and the origin is the translation.
    /// </summary>
    /// <returns>4x4 transformation matrix.</returns>
    public Transformation FromLocalToGlobal() {
        var x = AxisX;
        var y = AxisY;
        var z = AxisZ;
        return new Transformation(new Matrix(new double[,] {
            { x.X, y.X, z.X, Origin.X },
            { x.Y, y.Y, z.Y, Origin.Y },
            { x.Z, y.Z, z.Z, Origin.Z },
            { 0.0, 0.0, 0.0, 1.0 },
        }));
    }
}

public partial class CoordinateSystem
{
    /// <summary>
    ///   Moves the origin and turns the axes (their directions take only the linear part).
    /// </summary>
    public void TransformBy(Transformation transformation) {
        origin?.TransformBy(transformation);
        axisX?.TransformBy(transformation);
        axisY?.TransformBy(transformation);
        axisZ?.TransformBy(transformation);
    }
}
