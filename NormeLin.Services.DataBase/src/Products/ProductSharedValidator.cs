/*
 * Registers FluentValidation rules for the properties that products share through IProductShared,
 * giving each property one rule set from the extension helpers: name, text, nullable text, id or
 * nullable double rules. All rules are added once in the constructor and run whenever Validate is
 * called on an instance.
 */
namespace NormeLin.Services.DataBase.Products;

using GarteVia.Core.SqlData.Extensions.Data;
using FluentValidation;
using NormeLin.Products;

/// <inheritdoc cref="IProductShared"/>
public class ProductSharedValidator : AbstractValidator<IProductShared>
{
    public ProductSharedValidator()
    {
        RuleFor(data => data.Name).SetNameRules();
        RuleFor(data => data.Code).SetTextRules();
        RuleFor(data => data.Specification1).SetNullableTextRules();
        RuleFor(data => data.Specification2).SetNullableTextRules();
        RuleFor(data => data.Specification3).SetNullableTextRules();
        RuleFor(data => data.Specification4).SetNullableTextRules();
        RuleFor(data => data.Specification5).SetNullableTextRules();
        // UnitId, FunctionalFamilyId and TreatmentId all use SetIdRules, so any change to that
        // helper affects all three.
        RuleFor(data => data.UnitId).SetIdRules();
        RuleFor(data => data.UnitaryWeight).SetNullableDoubleRules();
        RuleFor(data => data.Class).SetNullableTextRules();
        RuleFor(data => data.Norm).SetNullableTextRules();
        RuleFor(data => data.FunctionalFamilyId).SetIdRules();
        RuleFor(data => data.TreatmentId).SetIdRules();
        RuleFor(data => data.ShippingSurchargePercentage).SetNullableDoubleRules(); 
    }
}
