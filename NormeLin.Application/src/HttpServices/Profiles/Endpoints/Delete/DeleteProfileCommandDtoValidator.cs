/*
 * Validates a profile delete command. Unlike the painting and product deletes, its Id also gets
 * the not-empty rule.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Profiles.Endpoints.Delete;

public class DeleteProfileCommandDtoValidator : AbstractValidator<DeleteProfileCommandDto>
{
	public DeleteProfileCommandDtoValidator()
	{
		RuleFor(c => c.Id).SetNotEmptyRule().SetIdRules();
	}
}
