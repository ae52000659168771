/*
 * Places a part through three enum choices, depth, plane and rotation, each paired with a double
 * offset.
 */
namespace QuavoRio.Api.Model;

public interface IPosition : ITekla
{
    TPosition.DepthEnum Depth { get; set; }

    double DepthOffset { get; set; }

    TPosition.PlaneEnum Plane { get; set; }

    double PlaneOffset { get; set; }

    TPosition.RotationEnum Rotation { get; set; }

    double RotationOffset { get; set; }
}
