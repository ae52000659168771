/*
 * Checks a subcontractor update request. Id gets the shared id rules. Data must be present, and
 * its fields are then checked by the injected DataSubcontractorDto validator.
 */
using FluentValidation;
using NormeLin.HttpServices.Subcontractors.Dto;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Subcontractors.Endpoints.Update;

public class UpdateSubcontractorCommandDtoValidator : AbstractValidator<UpdateSubcontractorCommandDto>
{
	public UpdateSubcontractorCommandDtoValidator(IValidator<DataSubcontractorDto> updateSubcontractorDtoValidator)
	{
		RuleFor(w => w.Id)
			.SetIdRules();

		// Errors from the child validator are reported with a "Data." prefix, so clients see paths
		// such as Data.Name.
		RuleFor(w => w.Data)
			.SetNotEmptyRule()
			.SetValidator(updateSubcontractorDtoValidator);
	}
}
