/*
 * Validates an elliptical arc request. The plane and both end points must be present, and each is
 * then checked by a nested validator passed into the constructor. Both radii must be finite and
 * non-negative. The orientation must be None, Clockwise or Trigonometric.
 */
using FluentValidation;

using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Validators;

public class EllipticalArcDtoValidator : AbstractValidator<EllipticalArcDto>
{
  public EllipticalArcDtoValidator(
    IValidator<PlanarSurfaceDto> planarSurfaceDtoValidator,
    IValidator<Point3DDto> point3DDtoValidator)
  {
    // SetValidator runs the nested validator only when Plane is non-null, so NotNull alone reports
    // a missing plane.
    RuleFor(value => value.Plane)
      .NotNull()
      .WithMessage($"{nameof(EllipticalArcDto.Plane)} must be set")
      .SetValidator(planarSurfaceDtoValidator);

    RuleFor(value => value.StartPoint)
      .NotNull()
      .WithMessage($"{nameof(EllipticalArcDto.StartPoint)} must be set")
      .SetValidator(point3DDtoValidator);

    RuleFor(value => value.EndPoint)
      .NotNull()
      .WithMessage($"{nameof(EllipticalArcDto.EndPoint)} must be set")
      .SetValidator(point3DDtoValidator);

    // With the default cascade mode every check in the chain runs, so a radius of -Infinity gets
    // both the "valid number" and "non-negative" messages. A radius of zero is accepted.
    RuleFor(value => value.RadiusX)
      .NotNull()
      .WithMessage($"{nameof(EllipticalArcDto.RadiusX)} must be set")
      .Must(rx => !double.IsNaN(rx) && !double.IsInfinity(rx))
      .WithMessage($"{nameof(EllipticalArcDto.RadiusX)} must be a valid number")
      .GreaterThanOrEqualTo(0)
      .WithMessage($"{nameof(EllipticalArcDto.RadiusX)} must be non-negative");

    RuleFor(value => value.RadiusY)
      .NotNull()
      .WithMessage($"{nameof(EllipticalArcDto.RadiusY)} must be set")
      .Must(ry => !double.IsNaN(ry) && !double.IsInfinity(ry))
      .WithMessage($"{nameof(EllipticalArcDto.RadiusY)} must be a valid number")
      .GreaterThanOrEqualTo(0)
      .WithMessage($"{nameof(EllipticalArcDto.RadiusY)} must be non-negative");

    // Only these three enum values pass; any other value cast to the enum fails with this message.
    RuleFor(value => value.Orientation)
      .Must(orientation =>
      {
        //Support being able to specify null/undefined
        if(orientation == CurveOrientationTypeDto.None)
        {
          return true;
        }

        if(orientation == CurveOrientationTypeDto.Clockwise || orientation == CurveOrientationTypeDto.Trigonometric)
        {
          return true;
        }

        return false;
      })
      .WithMessage($"{nameof(EllipticalArcDto.Orientation)} must either be {nameof(CurveOrientationTypeDto.Clockwise)} or {nameof(CurveOrientationTypeDto.Trigonometric)}");
  }
}
