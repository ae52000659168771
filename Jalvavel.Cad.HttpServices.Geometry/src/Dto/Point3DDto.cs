/*
 * Three-coordinate point; the Description attributes land on the generated properties.
 */
using System.ComponentModel;

namespace Jalvavel.Cad.HttpServices.Geometry.Dto;

public record Point3DDto(
    [property: Description("X coordinate")]
    double X,
    [property: Description("Y coordinate")]
    double Y,
    [property: Description("Z coordinate")]
    double Z)
{
    /// <summary>
    /// The parameterless constructor yields the origin (0, 0, 0).
    /// </summary>
    public Point3DDto() : this(0, 0, 0) { }
}
