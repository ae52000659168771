/*
 * Checks a treatment delete request by applying the shared id rules to Id.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Treatments.Endpoints.Delete;

public class DeleteTreatmentCommandDtoValidator : AbstractValidator<DeleteTreatmentCommandDto>
{
	public DeleteTreatmentCommandDtoValidator()
	{
		RuleFor(w => w.Id)
			.SetIdRules();
	}
}
