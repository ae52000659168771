/*
 * Validates a profile lookup by several ids. Ids must not be empty, and ForEach applies the id
 * rules to every element.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Profiles.Dto;

namespace NormeLin.HttpServices.Profiles.Endpoints.GetByIds;

public class GetProfileByIdsQueryDtoValidator : AbstractValidator<GetProfileByIdsQueryDto>
{
	public GetProfileByIdsQueryDtoValidator()
	{
		RuleFor(c => c.Ids).SetNotEmptyRule().ForEach(rule => rule.SetIdRules());
	}
}
