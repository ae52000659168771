/*
 * Validates any IVehicleClassShared with FluentValidation: the constructor registers one rule per
 * property, so each Validate call checks the name rules and the three size limits.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.VehicleClasses;

namespace NormeLin.Services.DataBase.VehicleClassClasses;

public class VehicleClassSharedValidator : AbstractValidator<IVehicleClassShared>
{
	public VehicleClassSharedValidator()
	{
		RuleFor(x => x.Name)
			.SetNameRules();

		// Zero passes each limit check; only a negative value fails and yields the message.
		RuleFor(x => x.MaximumWeight)
			.Must(x => x >= 0).WithMessage("Maximum Weight must be a positive number.");

		RuleFor(x => x.MaximumLength)
			.Must(x => x >= 0).WithMessage("Maximum Length must be a positive number.");

		RuleFor(x => x.MaximumVolume)
			.Must(x => x >= 0).WithMessage("Maximum Volume must be a positive number.");
	}
}
