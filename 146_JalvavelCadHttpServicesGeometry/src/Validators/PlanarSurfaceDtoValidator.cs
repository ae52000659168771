using FluentValidation;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Validators;

public class PlanarSurfaceDtoValidator : AbstractValidator<PlanarSurfaceDto>
{
    public PlanarSurfaceDtoValidator(IValidator<CoordinateSystemDto> coordinateSystemDtoValidator)
    {
        // WithMessage follows SetValidator, so this message may also replace nested
        // coordinate-frame messages, not only the null check.
        RuleFor(surface => surface.CS)
            .NotNull()
            .SetValidator(coordinateSystemDtoValidator)
            .WithMessage(Resources.Errors.CoordinateSystemNotNull);
    }
}
