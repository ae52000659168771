/*
 * Plane given by a coordinate system, with a default-system parameterless constructor.
 */
namespace Jalvavel.Cad.HttpServices.Geometry.Dto;

public record PlanarSurfaceDto(CoordinateSystemDto CS)
{
    public PlanarSurfaceDto() : this(new CoordinateSystemDto()) { }
}
