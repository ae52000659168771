/*
 * Validates the shared supplier address fields, applying the name rule set to Name and the text
 * rule set to Description.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.SupplierAddresses;

namespace NormeLin.Services.DataBase.SupplierAddresses
{
    public class SupplierAddressSharedValidator : AbstractValidator<ISupplierAddressShared>
    {
        public SupplierAddressSharedValidator()
        {
            RuleFor(x => x.Name)
                .SetNameRules();

            RuleFor(x => x.Description)
                .SetTextRules();

        }
    }
}
