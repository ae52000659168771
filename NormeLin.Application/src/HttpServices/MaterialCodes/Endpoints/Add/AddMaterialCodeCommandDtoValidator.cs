/*
 * Validates an add-material-code command by checking its Data with a rule chain and a nested
 * validator.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.MaterialCodes.Dto;

namespace NormeLin.HttpServices.MaterialCodes.Endpoints.Add;

/// <summary>
/// Валидатор для команд AddMaterialCodeCommandDto.
/// </summary>
public class AddMaterialCodeCommandDtoValidator : AbstractValidator<AddMaterialCodeCommandDto>
{
    public AddMaterialCodeCommandDtoValidator(IValidator<DataMaterialCodeDto> materialCodValidator)
    {
        // FluentValidation skips the nested validator when Data is null, leaving that case to the
        // rule chained first.
        RuleFor(m => m.Data)
            .SetNotEmptyRule()
            .SetValidator(materialCodValidator);
    }
}
