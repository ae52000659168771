/*
 * Checks a batch treatment lookup. The Ids collection must not be empty, and each element gets the
 * id rules. Both expand-link settings must be defined enum values.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Treatments.Endpoints.GetByIds;

public class GetTreatmentByIdsQueryDtoValidator : AbstractValidator<GetTreatmentByIdsQueryDto>
{
	public GetTreatmentByIdsQueryDtoValidator()
	{
		RuleFor(w => w.Ids)
			.SetNotEmptyRule()
			.ForEach(rule => rule.SetIdRules());

		RuleFor(w => w.TreatmentExpandLinks)
			.IsInEnum();

		RuleFor(w => w.TreatmentToolingExpandLinks)
			.IsInEnum();
	}
}
