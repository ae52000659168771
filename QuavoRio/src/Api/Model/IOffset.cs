/*
 * Holds a settable offset as three double components, Dx, Dy and Dz.
 */
namespace QuavoRio.Api.Model;

public interface IOffset : ITekla
{
    double Dx { get; set; }

    double Dy { get; set; }

    double Dz { get; set; }
}
