/*
 * Defines a plane by an origin point and two axis vectors.
 */
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.Api.Model;

public interface IPlane : ITekla
{
    IVector AxisX { get; set; }

    IVector AxisY { get; set; }

    IPoint Origin { get; set; }
}
