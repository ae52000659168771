/*
 * Checks a subcontractor lookup by name by running Name through the shared name rules, with 50
 * passed in.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Subcontractors.Endpoints.GetByName;

public class GetSubcontractorByNameQueryDtoValidator : AbstractValidator<GetSubcontractorByNameQueryDto>
{
	public GetSubcontractorByNameQueryDtoValidator() => RuleFor(w => w.Name).SetNameRules(50);
}
