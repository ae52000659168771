/*
 * Validates a painting update command. Id gets the shared id rules, and Data must be present and
 * is checked by the injected painting data validator.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Paintings.Dto;

namespace NormeLin.HttpServices.Paintings.Endpoints.Update;

public class UpdatePaintingCommandDtoValidator : AbstractValidator<UpdatePaintingCommandDto>
{
	public UpdatePaintingCommandDtoValidator(IValidator<DataPaintingDto> updatePaintingDtoValidator)
	{
		RuleFor(dto => dto.Id).SetIdRules();
		RuleFor(dto => dto.Data).SetNotEmptyRule().SetValidator(updatePaintingDtoValidator);
	}
}
