/*
 * Checks a treatment update. Id gets the shared id rules. Data must be present and must pass the
 * injected DataTreatmentDto validator, which the add-treatment validator also takes.
 */
using FluentValidation;
using NormeLin.HttpServices.Treatments.Dto;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Treatments.Endpoints.Update;

public class UpdateTreatmentCommandDtoValidator : AbstractValidator<UpdateTreatmentCommandDto>
{
	public UpdateTreatmentCommandDtoValidator(IValidator<DataTreatmentDto> updateTreatmentDtoValidator)
	{
		RuleFor(w => w.Id)
			.SetIdRules();

		RuleFor(w => w.Data)
			.SetNotEmptyRule()
			.SetValidator(updateTreatmentDtoValidator);
	}
}
