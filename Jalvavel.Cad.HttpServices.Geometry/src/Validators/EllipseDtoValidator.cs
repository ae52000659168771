using FluentValidation;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Validators;

/// <summary>
/// Validator for objects of type <see cref="EllipseDto"/>.
/// </summary>
public class EllipseDtoValidator : AbstractValidator<EllipseDto>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="EllipseDtoValidator"/> class.
    /// </summary>
    /// <param name="planarSurfaceDtoValidator">Validator for <see cref="PlanarSurfaceDto"/> objects.</param>
    public EllipseDtoValidator(IValidator<PlanarSurfaceDto> planarSurfaceDtoValidator)
    {
        // As for circles, a null plane reports only this message and skips the nested plane rules.
        RuleFor(x => x.Plane)
            .NotNull()
            .WithMessage("The reference plane of the ellipse can't be null.")
            .SetValidator(planarSurfaceDtoValidator);

        // Both axis lengths follow the circle radius rule: finite and at least 0. A length of 0 is
        // allowed.
        RuleFor(x => x.RadiusX)
            .NotNull()
            .Must(rx => !double.IsNaN(rx) && !double.IsInfinity(rx))
            .GreaterThanOrEqualTo(0)
            .WithMessage("The primary axis length of the ellipse must be a finite non-negative number.");

        // No order between RadiusX and RadiusY is required, so the secondary length may exceed the
        // primary.
        RuleFor(x => x.RadiusY)
            .NotNull()
            .Must(ry => !double.IsNaN(ry) && !double.IsInfinity(ry))
            .GreaterThanOrEqualTo(0)
            .WithMessage("The secondary axis length of the ellipse must be a finite non-negative number.");
    }
}
