/*
 * Validates a product lookup by several ids. The list must not be empty, and each element must
 * pass the id rules.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Products.Endpoints.GetByIds;

public class GetProductByIdsQueryDtoValidator : AbstractValidator<GetProductByIdsQueryDto>
{
	public GetProductByIdsQueryDtoValidator()
	{
		RuleFor(c => c.Ids).SetNotEmptyRule().ForEach(rule => rule.SetIdRules());
	}
}
