/*
 * Validates a FunctionalFamily by first applying the injected shared validator to the whole
 * object, then checking FamilyType and Dimension with enum rules.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.FunctionalFamilies;
using NormeLin.Lib.Enums;

namespace NormeLin.Services.DataBase.FunctionalFamilies;

public class FunctionalFamilyValidator : AbstractValidator<FunctionalFamily>
{
    public FunctionalFamilyValidator(IValidator<IFunctionalFamilyShared> sharedValidator)
    {
        // The whole item is passed so that the shared rules check the same instance; any
        // IValidator<IFunctionalFamilyShared>, such as FunctionalFamilySharedValidator, can be
        // supplied.
        RuleFor(item => item)
            .SetDataRules<FunctionalFamily, IFunctionalFamilyShared>(sharedValidator);

        RuleFor(item => item.FamilyType)
            .SetEnumRules<FunctionalFamily, FunctionalFamilyType>();

        RuleFor(item => item.Dimension)
            .SetEnumRules<FunctionalFamily, FunctionalFamilyDimension>();
    }
}
