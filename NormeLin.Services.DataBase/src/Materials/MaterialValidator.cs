/*
 * Validates a Material by passing it to the injected shared validator, then checks that Scope is a
 * valid enum value.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Lib.Enums;
using NormeLin.Materials;

namespace NormeLin.Services.DataBase.Materials;
public class MaterialValidator : AbstractValidator<Material>
{
    public MaterialValidator(IValidator<IMaterialShared> sharedValidator)
    {
        // Targeting x itself hands the whole Material to the shared rules.
        RuleFor(x => x).SetDataRules(sharedValidator);
        RuleFor(x => x.Scope).SetEnumRules();
    }
}
