/*
 * Validates a painting get-by-id query by running both the not-empty rule and the shared id rules
 * on its Id.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Paintings.Endpoints.GetById;

public class GetPaintingByIdQueryDtoValidator : AbstractValidator<GetPaintingByIdQueryDto>
{
	public GetPaintingByIdQueryDtoValidator()
	{
		RuleFor(c => c.Id).SetNotEmptyRule().SetIdRules();
	}
}
