/*
 * Validates a vehicle class update command with independent rules on Id and Data, so failures from
 * both are reported together.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.VehicleClasses.Dto;

namespace NormeLin.HttpServices.VehicleClasses.Endpoints.Update;

public class UpdateVehicleClassCommandDtoValidator : AbstractValidator<UpdateVehicleClassCommandDto>
{
    public UpdateVehicleClassCommandDtoValidator(IValidator<DataVehicleClassDto> updateMaterialDtoValidator)
    {
        RuleFor(r => r.Id)
            .SetIdRules();
        // The injected DataVehicleClassDto validator checks Data's fields, and FluentValidation
        // does not call it when Data is null.
        RuleFor(r => r.Data)
            .SetNotEmptyRule()
            .SetValidator(updateMaterialDtoValidator);
    }
}
