/*
 * Validates a vehicle add command by checking that Data is present and then running the injected
 * DataVehicleDto validator over it.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Vehicles.Dto;

namespace NormeLin.HttpServices.Vehicles.Endpoints.Add;

public class AddVehicleCommandDtoValidator : AbstractValidator<AddVehicleCommandDto>
{
    public AddVehicleCommandDtoValidator(IValidator<DataVehicleDto> materialCodValidator)
    {
        RuleFor(r => r.Data)
            .SetNotEmptyRule()
            .SetValidator(materialCodValidator);
    }
}
