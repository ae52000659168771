/*
 * Validates the fields shared by painting types with FluentValidation.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Paintings;

namespace NormeLin.Services.DataBase.Paintings;

public class PaintingSharedValidator : AbstractValidator<IPaintingShared>
{
	public PaintingSharedValidator()
	{
		RuleFor(c => c.Name)
			.SetNameRules();
		// The custom message covers only GreaterThan; a null thickness fails NotNull with its
		// default message.
		RuleFor(c => c.Thickness)
			.NotNull()
			.GreaterThan(0)
			.WithMessage("Painting Thickness must be greater than 0");
	}
}
