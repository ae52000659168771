/*
 * Validates a material data DTO. The whole object goes through SetDataRules with the injected
 * shared-material validator, Scope gets enum rules, and each MaterialCodeIds entry gets id rules.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.Materials;

namespace NormeLin.Application.Materials.Validators;

public class DataMaterialDtoValidator : AbstractValidator<DataMaterialDto>
{
    public DataMaterialDtoValidator(IValidator<IMaterialShared> sharedValidator)
    {
        RuleFor(x => x)
            .SetDataRules(sharedValidator);

        RuleFor(x => x.Scope).SetEnumRules();

        // An empty MaterialCodeIds list produces no per-item failures.
        RuleForEach(x => x.MaterialCodeIds)
            .SetIdRules();
    }
}
