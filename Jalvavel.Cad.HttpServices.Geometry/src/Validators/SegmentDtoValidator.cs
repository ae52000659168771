/*
 * Checks that a SegmentDto has both a start point and an end point and that each one passes
 * Point3DDtoValidator.
 */
using FluentValidation;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Validators
{
    /// <summary>
    /// Validator for SegmentDto (3D segment)
    /// </summary>
    public class SegmentDtoValidator : AbstractValidator<SegmentDto>
    {
        public SegmentDtoValidator()
        {
            // Each rule builds its own Point3DDtoValidator instance rather than taking an injected
            // one, as the spline validator does.
            RuleFor(segment => segment.StartPoint)
                .NotNull()
                .WithMessage("Start point cannot be null")
                .SetValidator(new Point3DDtoValidator());

            RuleFor(segment => segment.EndPoint)
                .NotNull()
                .WithMessage("End point cannot be null")
                .SetValidator(new Point3DDtoValidator());
        }
    }
}
