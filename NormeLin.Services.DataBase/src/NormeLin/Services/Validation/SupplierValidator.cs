/*
 * Two FluentValidation validators for suppliers: one holds the rules for the fields shared through
 * ISupplierShared, and the Supplier validator runs an injected shared validator over the whole
 * object through SetDataRules, then adds its own checks on CompanyId and the two enums.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Suppliers;

namespace NormeLin.Services.Validation
{
    public class SupplierSharedValidator : AbstractValidator<ISupplierShared>
    {
        public SupplierSharedValidator()
        {
            RuleFor(o => o.Name).SetNameRules();
            RuleFor(o => o.Description).SetTextRules();
            RuleFor(o => o.Comment1).SetTextRules(31);
            RuleFor(o => o.Comment2).SetTextRules(31);
            RuleFor(o => o.ExternalReference).SetNullableTextRules(60);
            RuleFor(o => o.Code).SetNullableTextRules(31);
            RuleFor(o => o.Code).SetNullableTextRules(31);
        }
    }

    public class SupplierValidator : AbstractValidator<Supplier>
    {
        /// <summary>
        /// The shared-field rules come from whatever IValidator&lt;ISupplierShared&gt; is passed
        /// in, so they can change without touching this class.
        /// </summary>
        public SupplierValidator(IValidator<ISupplierShared> sharedValidator)
        {
            RuleFor(o => o).SetDataRules(sharedValidator);
            RuleFor(o => o.CompanyId).SetIdRules();
            RuleFor(o => o.SupplierType).SetEnumRules();
            RuleFor(o => o.UnitSystem).SetEnumRules();
        }
    }
}
