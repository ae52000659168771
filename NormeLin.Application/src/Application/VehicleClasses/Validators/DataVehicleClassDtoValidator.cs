/*
 * Checks DataVehicleClassDto with two rules: the shared IVehicleClassShared rules on the whole
 * object and the enum rules on Mode.
 */
using FluentValidation;

using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.VehicleClasses.Dto;
using NormeLin.VehicleClasses;

namespace NormeLin.Application.VehicleClasses.Validators
{
	public class DataVehicleClassDtoValidator : AbstractValidator< DataVehicleClassDto >
	{
		public DataVehicleClassDtoValidator(IValidator<IVehicleClassShared> sharedValidator)
		{
			RuleFor(x => x).SetDataRules(sharedValidator);
			RuleFor(x => x.Mode).SetEnumRules();
		}
	}
}
