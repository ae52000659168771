/*
 * Validates a whole painting by handing the injected shared validator to SetDataRules, then
 * applying enum rules to both tooling enum properties.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Paintings;

namespace NormeLin.Services.DataBase.Paintings;

public class PaintingValidator : AbstractValidator<Painting>
{
	public PaintingValidator(IValidator<IPaintingShared> sharedValidator)
	{
		RuleFor(c => c)
			.SetDataRules(sharedValidator);
		RuleFor(c => c.ToolingPartType)
			.SetEnumRules();
		RuleFor(c => c.ToolingStatus)
			.SetEnumRules();
	}
}
