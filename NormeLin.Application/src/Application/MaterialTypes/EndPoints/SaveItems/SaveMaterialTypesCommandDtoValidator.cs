/*
 * Validates a save-material-types command by running the injected per-item validator, through
 * SetDataRules, on every entry of MaterialTypeList; the command itself carries no other rules.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.MaterialTypes.Dto;
using NormeLin.HttpServices.MaterialTypes.Endpoints.SaveItems;

namespace NormeLin.Application.MaterialTypes.EndPoints.SaveItems;

public class SaveMaterialTypesCommandDtoValidator : AbstractValidator<SaveMaterialTypesCommandDto>
{
    public SaveMaterialTypesCommandDtoValidator(ISaveIdDtoValidator<DataMaterialTypeDto> dataMaterialTypeDtoValidator)
    {
        RuleForEach(x => x.MaterialTypeList)
            .SetDataRules(dataMaterialTypeDtoValidator);
    }
}
