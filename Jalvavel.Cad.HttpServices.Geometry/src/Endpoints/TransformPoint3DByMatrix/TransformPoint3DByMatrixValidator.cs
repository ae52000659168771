using FluentValidation;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Endpoints.TransformPoint3DByMatrix;

/// <summary>
/// Validator for transform 3D point by matrix query request
/// </summary>
public class TransformPoint3DByMatrixValidator : AbstractValidator<TransformPoint3DByMatrixQueryDto>
{
	/// <summary>
	/// Default constructor
	/// </summary>
	public TransformPoint3DByMatrixValidator(
		IValidator<Point3DDto> point3DDtoValidator,
		IValidator<MatrixDto> matrixDtoValidator)
	{
		// Point and matrix are each checked for null first, then by their own validator; a failure
		// here reports the shared validation error message.
		RuleFor(x => x.Point3D)
			.NotNull().WithMessage(Messages.ValidationError)
			.SetValidator(point3DDtoValidator);

		// A missing matrix fails here, since the parameterless query constructor leaves both
		// properties null.
		RuleFor(x => x.Matrix)
			.NotNull().WithMessage(Messages.ValidationError)
			.SetValidator(matrixDtoValidator);
	}
}
