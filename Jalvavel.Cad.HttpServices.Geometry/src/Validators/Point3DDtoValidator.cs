/*
 * Rejects a point whose X, Y or Z is NaN or an infinity. Each axis has its own rule, so one bad
 * point can give up to three failures that share the same message.
 */
using FluentValidation;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Validators;

public class Point3DDtoValidator : AbstractValidator<Point3DDto>
{
    public Point3DDtoValidator()
    {
        RuleFor(point => point.X)
            .NotNull()
            .Must(x => !double.IsNaN(x) && !double.IsInfinity(x))
            .WithMessage(Resources.Errors.CoordinatesMustNotBeNaNOrInfinity);

        RuleFor(point => point.Y)
            .NotNull()
            .Must(y => !double.IsNaN(y) && !double.IsInfinity(y))
            .WithMessage(Resources.Errors.CoordinatesMustNotBeNaNOrInfinity);

        RuleFor(point => point.Z)
            .NotNull()
            .Must(z => !double.IsNaN(z) && !double.IsInfinity(z))
            .WithMessage(Resources.Errors.CoordinatesMustNotBeNaNOrInfinity);
    }
}
