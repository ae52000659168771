/*
 * Validates a product get-by-id query by running both the not-empty rule and the shared id rules
 * on its Id.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Products.Endpoints.GetById;

public class GetProductByIdQueryDtoValidator : AbstractValidator<GetProductByIdQueryDto>
{
	public GetProductByIdQueryDtoValidator()
	{
		RuleFor(c => c.Id).SetNotEmptyRule().SetIdRules();
	}
}
