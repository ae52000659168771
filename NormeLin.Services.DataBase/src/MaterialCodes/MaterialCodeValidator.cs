/*
 * Validates a MaterialCode by running the injected shared validator over the whole object, then
 * checking Code against the enum rule set.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.MaterialCodes;


namespace NormeLin.Services.DataBase.MaterialCodes;

public class MaterialCodeValidator : AbstractValidator<MaterialCode>
{
    public MaterialCodeValidator(IValidator<IMaterialCodeShared> sharedValidator)
    {
        RuleFor(x => x).SetDataRules(sharedValidator);
        RuleFor(x => x.Code).SetEnumRules();
    }
}
