/*
 * Validates vehicle data DTOs by applying the injected shared-vehicle validator's rules to the
 * whole object and enum rules to its Type property.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Vehicles.Dto;
using NormeLin.Vehicles;

namespace NormeLin.Application.Vehicles.Validators;

public class DataVehicleDtoValidator : AbstractValidator<DataVehicleDto>
{
    public DataVehicleDtoValidator(IValidator<IVehicleShared> sharedValidator)
    {
        RuleFor(x => x).SetDataRules(sharedValidator);
        RuleFor(x => x.Type).SetEnumRules();
    }
}
