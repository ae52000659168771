/*
 * Checks an add-unit request. The Data payload must be present, and the injected DataUnitDto
 * validator then checks its fields.
 */
using FluentValidation;
using NormeLin.HttpServices.Units.Dto;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Units.Endpoints.Add;

public class AddUnitCommandDtoValidator : AbstractValidator<AddUnitCommandDto>
{
	public AddUnitCommandDtoValidator(IValidator<DataUnitDto> unitValidator)
	{
		RuleFor(w => w.Data)
			.SetNotEmptyRule()
			.SetValidator(unitValidator);
	}
}
