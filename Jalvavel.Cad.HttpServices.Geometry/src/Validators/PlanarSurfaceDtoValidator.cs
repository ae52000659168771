using FluentValidation;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Validators;

public class PlanarSurfaceDtoValidator : AbstractValidator<PlanarSurfaceDto>
{
    public PlanarSurfaceDtoValidator(IValidator<CoordinateSystemDto> coordinateSystemDtoValidator)
    {
        // WithMessage follows NotNull, so this message applies only to the null check,
        // not to nested coordinate-frame messages.
        RuleFor(surface => surface.CS)
            .NotNull()
            .WithMessage(Resources.Errors.CoordinateSystemNotNull)
            .SetValidator(coordinateSystemDtoValidator);
    }
}
