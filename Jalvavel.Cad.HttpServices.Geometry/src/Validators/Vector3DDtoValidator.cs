/*
 * Accepts a Vector3DDto only when its X, Y and Z components are all finite numbers, applying the
 * same check to each component.
 */
using FluentValidation;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Validators
{
    /// <summary>
    /// Validator for Vector3DDto
    /// </summary>
    public class Vector3DDtoValidator : AbstractValidator<Vector3DDto>
    {
        public Vector3DDtoValidator()
        {
            // Must rejects NaN and both infinities, but any finite value passes, including zero,
            // so an all-zero vector is valid here.
            RuleFor(v => v.X)
                .NotNull()
                .Must(x => !double.IsNaN(x) && !double.IsInfinity(x))
                .WithMessage("X component must be a valid number");

            RuleFor(v => v.Y)
                .NotNull()
                .Must(y => !double.IsNaN(y) && !double.IsInfinity(y))
                .WithMessage("Y component must be a valid number");

            RuleFor(v => v.Z)
                .NotNull()
                .Must(z => !double.IsNaN(z) && !double.IsInfinity(z))
                .WithMessage("Z component must be a valid number");
        }
    }
}
