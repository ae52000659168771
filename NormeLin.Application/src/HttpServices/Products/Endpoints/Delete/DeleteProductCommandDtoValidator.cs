/*
 * Validates a product delete command by applying the shared id rules to Id, without a not-empty
 * rule.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Products.Endpoints.Delete;

public class DeleteProductCommandDtoValidator : AbstractValidator<DeleteProductCommandDto>
{
	public DeleteProductCommandDtoValidator()
	{
		RuleFor(dto => dto.Id).SetIdRules();
	}
}
