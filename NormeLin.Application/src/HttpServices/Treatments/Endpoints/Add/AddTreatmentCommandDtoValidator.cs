/*
 * Checks an add-treatment request. The Data payload must be present, and the injected
 * DataTreatmentDto validator then checks its contents.
 */
using FluentValidation;
using NormeLin.HttpServices.Treatments.Dto;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Treatments.Endpoints.Add;

public class AddTreatmentCommandDtoValidator : AbstractValidator<AddTreatmentCommandDto>
{
	public AddTreatmentCommandDtoValidator(IValidator<DataTreatmentDto> treatmentValidator)
	{
		RuleFor(w => w.Data)
			.SetNotEmptyRule()
			.SetValidator(treatmentValidator);
	}
}
