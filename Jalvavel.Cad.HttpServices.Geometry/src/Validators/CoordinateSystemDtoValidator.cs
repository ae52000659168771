using FluentValidation;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Validators;

/// <summary>
/// Validator for objects of type <see cref="CoordinateSystemDto"/>.
/// </summary>
public class CoordinateSystemDtoValidator : AbstractValidator<CoordinateSystemDto>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CoordinateSystemDtoValidator"/> class.
    /// </summary>
    /// <param name="point3DDtoValidator">Validator for <see cref="Point3DDto"/> objects.</param>
    /// <param name="vector3DDtoValidator">Validator for <see cref="Vector3DDto"/> objects.</param>
    public CoordinateSystemDtoValidator(IValidator<Point3DDto> point3DDtoValidator, IValidator<Vector3DDto> vector3DDtoValidator)
    {
        // Each of the four parts is checked on its own, so a request missing several parts gets
        // one message per missing part.
        RuleFor(x => x.Origin)
            .NotNull()
            .WithMessage("The origin of the coordinate system can't be null.")
            .SetValidator(point3DDtoValidator);

        // All three axes share one vector validator. Only each vector by itself is checked here,
        // not how the axes relate to one another.
        RuleFor(x => x.AxisX)
            .NotNull()
            .WithMessage("The axis X of the coordinate system can't be null.")
            .SetValidator(vector3DDtoValidator);

        RuleFor(x => x.AxisY)
            .NotNull()
            .WithMessage("The axis Y of the coordinate system can't be null.")
            .SetValidator(vector3DDtoValidator);

        RuleFor(x => x.AxisZ)
            .NotNull()
            .WithMessage("The axis Z of the coordinate system can't be null.")
            .SetValidator(vector3DDtoValidator);
    }
}
