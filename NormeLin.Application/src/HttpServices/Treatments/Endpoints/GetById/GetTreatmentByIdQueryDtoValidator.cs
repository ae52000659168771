/*
 * Checks a treatment lookup by id by chaining the shared not-empty rule ahead of the shared id
 * rules on Id.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Treatments.Endpoints.GetById;

public class GetTreatmentByIdQueryDtoValidator : AbstractValidator<GetTreatmentByIdQueryDto>
{
	public GetTreatmentByIdQueryDtoValidator()
	{
		RuleFor(w => w.Id)
			.SetNotEmptyRule()
			.SetIdRules();
	}
}
