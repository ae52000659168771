/*
 * Validates one material-type data DTO: the injected shared validator runs on the whole object,
 * and Code must also pass the enum rules from SetEnumRules.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.MaterialTypes.Dto;

namespace NormeLin.Application.MaterialTypes.Validators;

public class DataMaterialTypeDtoValidator : AbstractValidator<DataMaterialTypeDto>
{
    public DataMaterialTypeDtoValidator(IValidator<global::NormeLin.MaterialTypes.IMaterialTypeShared> sharedValidator)
    {
        RuleFor(x => x).SetDataRules(sharedValidator);
        RuleFor(x => x.Code).SetEnumRules();
    }
}
