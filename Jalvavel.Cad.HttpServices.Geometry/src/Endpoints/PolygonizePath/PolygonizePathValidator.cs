using FluentValidation;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Endpoints.PolygonizePath;

/// <summary>
/// Validator for polygonize path query request
/// </summary>
public class PolygonizePathValidator : AbstractValidator<PolygonizePathQueryDto>
{
	/// <summary>
	/// Default constructor
	/// </summary>
	public PolygonizePathValidator(IValidator<PathDto> pathDtoValidator)
	{
		RuleFor(x => x.Path)
			.NotNull().WithMessage(Messages.ValidationError)
			.SetValidator(pathDtoValidator);
		
		// Chordal error must be strictly positive; zero or negative values are rejected.
		RuleFor(x => x.ChordalError)
			.GreaterThan(0);

		// Precision must also be strictly positive.
		RuleFor(x => x.Precision)
			.GreaterThan(0);
	}
}
