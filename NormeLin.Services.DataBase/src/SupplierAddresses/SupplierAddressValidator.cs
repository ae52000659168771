/*
 * Validates a whole SupplierAddress by handing the object and the injected ISupplierAddressShared
 * validator to SetDataRules.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.SupplierAddresses;

namespace NormeLin.Services.DataBase.SupplierAddresses
{
    public class SupplierAddressValidator : AbstractValidator<SupplierAddress>
    {
        public SupplierAddressValidator(IValidator<ISupplierAddressShared> sharedValidator)
        {
            RuleFor(x => x)
                .SetDataRules(sharedValidator);

        }
    }
}
