using FluentValidation;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Validators;

/// <summary>
/// Validator for objects of type <see cref="ArcDto"/>.
/// </summary>
public class ArcDtoValidator : AbstractValidator<ArcDto>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ArcDtoValidator"/>.
    /// </summary>
    /// <param name="planarSurfaceDtoValidator">Validator for <see cref="PlanarSurfaceDto"/> objects.</param>
    /// <param name="point3DDtoValidator">Validator for <see cref="Point3DDto"/> objects.</param>
    public ArcDtoValidator(IValidator<PlanarSurfaceDto> planarSurfaceDtoValidator, IValidator<Point3DDto> point3DDtoValidator)
    {
        // When Plane is null, FluentValidation skips the child validator, so only this null
        // message is reported for it.
        RuleFor(x => x.Plane)
            .NotNull()
            .WithMessage("The plane of the arc can't be null.")
            .SetValidator(planarSurfaceDtoValidator);

        // The start and end points share one point validator, so both are held to the same point
        // rules.
        RuleFor(x => x.StartPoint)
            .NotNull()
            .WithMessage("The start point of the arc can't be null.")
            .SetValidator(point3DDtoValidator);

        RuleFor(x => x.EndPoint)
            .NotNull()
            .WithMessage("The end point of the arc can't be null.")
            .SetValidator(point3DDtoValidator);

        // Only Trigonometric and Clockwise pass this check; any other enum value, including an
        // out-of-range cast integer, gets the unknown-type message.
        RuleFor(x => x.Orientation)
            .Must(orientation => orientation is CurveOrientationTypeDto.Trigonometric or CurveOrientationTypeDto.Clockwise)
            .WithMessage("Unknown curve orientation type.");
    }
}
