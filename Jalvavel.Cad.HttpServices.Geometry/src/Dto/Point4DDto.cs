/*
 * Four-component point; the parameterless default sets W to 1 and the others to 0.
 */
namespace Jalvavel.Cad.HttpServices.Geometry.Dto;

public record Point4DDto(double X, double Y, double Z, double W)
{
    public Point4DDto() : this(0, 0, 0, 1)
    {
    }
};
