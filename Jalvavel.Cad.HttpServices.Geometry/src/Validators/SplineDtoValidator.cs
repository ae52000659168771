/*
 * Validates a SplineDto's degree, control points and knot values. Control points are checked by
 * the Point4DDto validator passed to the constructor, so whoever builds this validator must supply
 * that instance.
 */
using FluentValidation;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Validators
{
    /// <summary>
    /// Validator for SplineDto
    /// </summary>
    public class SplineDtoValidator : AbstractValidator<SplineDto>
    {
        public SplineDtoValidator(IValidator<Point4DDto> point4DDtoValidator)
        {
            // The lower bound is inclusive, so a degree of 0 passes, while -1 or NaN fails.
            RuleFor(spline => spline.Degree)
                .NotNull()
                .Must(degree => !double.IsNaN(degree) && !double.IsInfinity(degree))
                .GreaterThanOrEqualTo(0)
                .WithMessage("Degree must be a valid non-negative number");

            RuleFor(spline => spline.ControlPoints)
                .NotNull()
                .WithMessage("Control points cannot be null");

            // Every control point goes through the injected validator, so each weight must be
            // positive.
            RuleForEach(spline => spline.ControlPoints)
                .SetValidator(point4DDtoValidator)
                .WithMessage("Control point is invalid");

            RuleFor(spline => spline.Knots)
                .NotNull()
                .WithMessage("Knots cannot be null");

            // Each knot is checked on its own for being finite; NaN or either infinity fails.
            RuleForEach(spline => spline.Knots)
                .Must(knot => !double.IsNaN(knot) && !double.IsInfinity(knot))
                .WithMessage("Each knot must be a valid number");
        }
    }
}
