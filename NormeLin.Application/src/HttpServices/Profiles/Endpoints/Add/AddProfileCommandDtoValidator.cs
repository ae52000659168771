/*
 * Validates a profile add command by requiring Data and passing its field checks to the injected
 * profile data validator.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Profiles.Dto;

namespace NormeLin.HttpServices.Profiles.Endpoints.Add;

public class AddProfileCommandDtoValidator : AbstractValidator<AddProfileCommandDto>
{
	public AddProfileCommandDtoValidator(IValidator<DataProfileDto> validator)
	{
		RuleFor(c => c.Data).SetNotEmptyRule().SetValidator(validator);
	}
}
