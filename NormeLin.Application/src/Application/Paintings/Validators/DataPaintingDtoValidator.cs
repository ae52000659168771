/*
 * Validates an incoming painting data DTO with FluentValidation through shared extension rules.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.Paintings;

namespace NormeLin.Application.Paintings.Validators;

public class DataPaintingDtoValidator : AbstractValidator<DataPaintingDto>
{
	public DataPaintingDtoValidator(IValidator<IPaintingShared> sharedValidator)
	{
		// Applies the injected shared validator's rules to the whole object before the field
		// rules.
		RuleFor(c => c).SetDataRules(sharedValidator);
		
		// enums  
		RuleFor(c => c.ToolingPartType).SetEnumRules();
		// Both tooling enum fields get the same enum rules.
		RuleFor(c => c.ToolingStatus).SetEnumRules();

		// foreign keys collections
		RuleForEach(c => c.ToolingIds).SetIdRules();
	}
}
