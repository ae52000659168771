/*
 * Validates a vehicle update command with separate rules on Id and Data, so failures from both are
 * collected in one result.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Vehicles.Dto;

namespace NormeLin.HttpServices.Vehicles.Endpoints.Update;

public class UpdateVehicleCommandDtoValidator : AbstractValidator<UpdateVehicleCommandDto>
{
    public UpdateVehicleCommandDtoValidator(IValidator<DataVehicleDto> updateMaterialDtoValidator)
    {
        RuleFor(r => r.Id)
            .SetIdRules();
        // The injected DataVehicleDto validator checks Data's fields, and FluentValidation does
        // not call it when Data is null.
        RuleFor(r => r.Data)
            .SetNotEmptyRule()
            .SetValidator(updateMaterialDtoValidator);
    }
}
