/*
 * Validates an Address by handing the whole object to the injected IAddressShared validator
 * through SetDataRules, then checking its Type against the AddressTypeValue enum.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Addresses;
using NormeLin.Lib.Enums;

namespace NormeLin.Services.DataBase.Addresses;

public class AddressValidator : AbstractValidator<Address>
{
    public AddressValidator(IValidator<IAddressShared> sharedValidator)
    {
        RuleFor(a => a).SetDataRules(sharedValidator);
        RuleFor(a => a.Type).SetEnumRules<Address, AddressTypeValue>();
    }
}
