/*
 * Declares FluentValidation rules for the fields that functional families share, all registered in
 * the constructor so that every validation of an IFunctionalFamilyShared instance runs them. Each
 * property goes through one extension rule set chosen by its kind: name, text, id, nullable text
 * or nullable double.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.FunctionalFamilies;

namespace NormeLin.Services.DataBase.FunctionalFamilies;

public class FunctionalFamilySharedValidator : AbstractValidator<IFunctionalFamilyShared>
{
    public FunctionalFamilySharedValidator()
    {
        // Name and Description both receive 31, while the five optional hint fields below receive
        // 250 and use the nullable text variant.
        RuleFor(item => item.Name)
            .SetNameRules(31);

        RuleFor(item => item.Description)
            .SetTextRules(31);

        RuleFor(item => item.ParentId)
            .SetIdRules();

        RuleFor(item => item.HintProductSpecification1)
            .SetNullableTextRules(250);

        RuleFor(item => item.HintProductSpecification2)
            .SetNullableTextRules(250);

        RuleFor(item => item.HintProductSpecification3)
            .SetNullableTextRules(250);

        RuleFor(item => item.HintProductSpecification4)
            .SetNullableTextRules(250);

        RuleFor(item => item.HintProductSpecification5)
            .SetNullableTextRules(250);

        RuleFor(item => item.ShippingSurchargePercentage)
            .SetNullableDoubleRules(true);
    }
}
