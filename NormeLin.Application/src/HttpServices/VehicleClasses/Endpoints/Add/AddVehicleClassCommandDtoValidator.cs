/*
 * Validates a vehicle class add command by checking only its Data property and leaving Data's
 * field rules to the injected DataVehicleClassDto validator.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.VehicleClasses.Dto;

namespace NormeLin.HttpServices.VehicleClasses.Endpoints.Add;

public class AddVehicleClassCommandDtoValidator : AbstractValidator<AddVehicleClassCommandDto>
{
    public AddVehicleClassCommandDtoValidator(IValidator<DataVehicleClassDto> materialCodValidator)
    {
        RuleFor(r => r.Data)
            .SetNotEmptyRule()
            .SetValidator(materialCodValidator);
    }
}
