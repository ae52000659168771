/*
 * Declares FluentValidation rules for vehicles. VehicleValidator runs the injected shared
 * validator on the whole object, then checks Type and ResourceId itself. VehicleSharedValidator
 * checks Name, CompanyId, both Immatriculation fields and VehicleClassId.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Vehicles;

namespace NormeLin.Services.DataBase.Vehicles;

public class VehicleValidator : AbstractValidator<Vehicle>
{
    public VehicleValidator(IValidator<IVehicleShared> sharedValidator)
    {
        // The shared rules come from the injected IValidator, so they run under whatever
        // implementation is supplied.
        RuleFor(x => x).SetDataRules(sharedValidator);

        RuleFor(x => x.Type).SetEnumRules();
        RuleFor(x => x.ResourceId).SetIdRules();
    }
}

public class VehicleSharedValidator : AbstractValidator<IVehicleShared>
{
    public VehicleSharedValidator()
    {
        RuleFor(x => x.Name).SetNameRules();
        RuleFor(x => x.CompanyId).SetIdRules();
        RuleFor(x => x.Immatriculation).SetTextRules();
        RuleFor(x => x.Immatriculation2).SetTextRules();
        RuleFor(x => x.VehicleClassId).SetIdRules();
    }
}
