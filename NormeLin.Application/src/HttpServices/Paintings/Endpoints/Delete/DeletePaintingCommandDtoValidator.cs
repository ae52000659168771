/*
 * Validates a painting delete command by applying only the shared id rules to its Id.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Paintings.Endpoints.Delete;

public class DeletePaintingCommandDtoValidator : AbstractValidator<DeletePaintingCommandDto>
{
	public DeletePaintingCommandDtoValidator()
	{
		RuleFor(dto => dto.Id).SetIdRules();
	}
}
