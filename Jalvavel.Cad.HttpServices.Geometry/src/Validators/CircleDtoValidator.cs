using FluentValidation;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Validators;

/// <summary>
/// Validator for objects of type <see cref="CircleDto"/>.
/// </summary>
public class CircleDtoValidator : AbstractValidator<CircleDto>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CircleDtoValidator"/> class.
    /// </summary>
    /// <param name="planarSurfaceDtoValidator">Validator for <see cref="PlanarSurfaceDto"/> objects.</param>
    public CircleDtoValidator(IValidator<PlanarSurfaceDto> planarSurfaceDtoValidator)
    {
        // A null plane yields only the null message, because the nested plane validator runs only
        // on a non-null value.
        RuleFor(x => x.Plane)
            .NotNull()
            .WithMessage("The reference plane of the circle can't be null.")
            .SetValidator(planarSurfaceDtoValidator);

        // The finiteness check rejects NaN and both infinities before the range check, so a radius
        // of exactly 0 is still accepted.
        RuleFor(x => x.Radius)
            .NotNull()
            .Must(r => !double.IsNaN(r) && !double.IsInfinity(r))
            .GreaterThanOrEqualTo(0)
            .WithMessage("The radius of the circle must be a finite non-negative number.");
    }
}
