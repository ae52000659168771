/*
 * Validates a save-materials request by applying the injected per-item validator's data rules to
 * each entry of MaterialList through the SetDataRules extension.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Materials.Endpoints.SaveItems;

namespace NormeLin.Application.Materials.Endpoints.SaveItems;

#pragma warning disable
public class SaveMaterialsCommandDtoValidator : AbstractValidator<SaveMaterialsCommandDto>
{
    public SaveMaterialsCommandDtoValidator(ISaveIdDtoValidator<DataMaterialDto> dataMaterialDtoValidator)
    {
        RuleForEach(p => p.MaterialList).SetDataRules(dataMaterialDtoValidator);
    }
}
