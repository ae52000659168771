/*
 * Validates a unit update command with two separate rules, one on Id and one on the nested Data
 * object.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Units.Dto;

namespace NormeLin.HttpServices.Units.Endpoints.Update;

public class UpdateUnitCommandDtoValidator : AbstractValidator<UpdateUnitCommandDto>
{
    public UpdateUnitCommandDtoValidator(IValidator<DataUnitDto> updateUnitDtoValidator)
    {
        RuleFor(r => r.Id)
            .SetIdRules();
        // SetValidator hands Data's own fields to the injected DataUnitDto validator, and
        // FluentValidation does not run it when Data is null.
        RuleFor(r => r.Data)
            .SetNotEmptyRule()
            .SetValidator(updateUnitDtoValidator);
    }
}
