/*
 * Validates a path by requiring at least one curve and then checking each curve with the injected
 * validator for its concrete type. A type switch routes each curve to one of the six curve
 * validators, and the failures it returns are copied into this path's validation context, so the
 * caller sees one combined result.
 */
using FluentValidation;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Validators;

public class PathDtoValidator : AbstractValidator<PathDto>
{
    public PathDtoValidator(
        IValidator<SegmentDto> segmentDtoValidator,
        IValidator<ArcDto> arcDtoValidator,
        IValidator<CircleDto> circleDtoValidator,
        IValidator<EllipseDto> ellipseDtoValidator,
        IValidator<EllipticalArcDto> ellipticalArcDtoValidator,
        IValidator<SplineDto> splineDtoValidator)
    {
        // An empty curve list fails here with the single at-least-one-curve message.
        RuleFor(path => path.Curves)
            .NotEmpty()
            .WithMessage(Resources.Errors.AtLeastOneCurveMessage);

        RuleForEach(path => path.Curves)
            .NotNull()
            .Custom((curve, context) =>
            {
                // Stays null when the curve matches no case, which includes a null curve; then
                // nothing is added here, and only NotNull reports the null.
                FluentValidation.Results.ValidationResult? validationResult = null;
                // Cases are tested from top to bottom, and the first match wins.
                switch (curve)
                {
                    case SegmentDto segment:
                        validationResult = segmentDtoValidator.Validate(segment);
                        break;
                    case ArcDto arc:
                        validationResult = arcDtoValidator.Validate(arc);
                        break;
                    case CircleDto circle:
                        validationResult = circleDtoValidator.Validate(circle);
                        break;
                    case EllipseDto ellipse:
                        validationResult = ellipseDtoValidator.Validate(ellipse);
                        break;
                    case EllipticalArcDto ellipticalArc:
                        validationResult = ellipticalArcDtoValidator.Validate(ellipticalArc);
                        break;
                    case SplineDto spline:
                        validationResult = splineDtoValidator.Validate(spline);
                        break;
                }

                if (validationResult != null && !validationResult.IsValid)
                {
                    foreach (var error in validationResult.Errors)
                    {
                        // Each nested failure keeps the property name and message from the curve's
                        // own validator.
                        context.AddFailure(error.PropertyName, error.ErrorMessage);
                    }
                }
            });
    }
}
