/*
 * Validates a VehicleClass: the whole object goes to SetDataRules with the injected shared
 * validator, and its Mode goes to SetEnumRules.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.VehicleClasses;

namespace NormeLin.Services.Base.VehicleClasses;

public class VehicleClassValidator : AbstractValidator<VehicleClass>
{
    public VehicleClassValidator(IValidator<IVehicleClassShared> sharedValidator)
    {
        RuleFor(x => x).SetDataRules(sharedValidator);
        RuleFor(x => x.Mode).SetEnumRules();
    }
}
