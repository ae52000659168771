/*
 * Rejects a Point4DDto unless X, Y and Z are finite numbers and the weight W is finite and greater
 * than zero.
 */
using FluentValidation;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Validators
{
    /// <summary>
    /// Validator for Point4DDto
    /// </summary>
    public class Point4DDtoValidator : AbstractValidator<Point4DDto>
    {
        public Point4DDtoValidator()
        {
            RuleFor(p => p.X)
                .NotNull()
                .Must(x => !double.IsNaN(x) && !double.IsInfinity(x))
                .WithMessage("X coordinate must be a valid number");

            RuleFor(p => p.Y)
                .NotNull()
                .Must(y => !double.IsNaN(y) && !double.IsInfinity(y))
                .WithMessage("Y coordinate must be a valid number");

            RuleFor(p => p.Z)
                .NotNull()
                .Must(z => !double.IsNaN(z) && !double.IsInfinity(z))
                .WithMessage("Z coordinate must be a valid number");

            // With FluentValidation's default cascade every check in the chain runs: NaN fails
            // both Must and GreaterThan, while positive infinity fails only Must, and WithMessage
            // here attaches only to GreaterThan.
            RuleFor(p => p.W)
                .NotNull()
                .Must(w => !double.IsNaN(w) && !double.IsInfinity(w))
                .GreaterThan(0)
                .WithMessage("W (weight) must be a valid positive number");
        }
    }
}
