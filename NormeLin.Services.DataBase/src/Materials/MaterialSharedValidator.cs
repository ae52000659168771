/*
 * Validates any IMaterialShared value with FluentValidation, checking its name, description and
 * material type id.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Materials;

namespace NormeLin.Services.DataBase.Materials;
public class MaterialSharedValidator : AbstractValidator<IMaterialShared>
{
    public MaterialSharedValidator()
    {
        // Each RuleFor starts a separate rule chain for one property.
        RuleFor(x => x.Name).SetNameRules();
        RuleFor(x => x.Description).SetTextRules();
        RuleFor(x => x.MaterialTypeId).SetIdRules();
    }
}
