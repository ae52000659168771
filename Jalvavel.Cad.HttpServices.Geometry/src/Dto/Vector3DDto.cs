/*
 * Three-component vector; the parameterless constructor gives the zero vector.
 */
namespace Jalvavel.Cad.HttpServices.Geometry.Dto;

public record Vector3DDto(double X, double Y, double Z)
{
    public Vector3DDto() : this(0, 0, 0)
    {
    }
};
