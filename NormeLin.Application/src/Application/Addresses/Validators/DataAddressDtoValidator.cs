/*
 * Validates address data DTOs: the whole object gets the shared data rules through the injected
 * shared-address validator, and Type gets the enum rules.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Addresses;
using NormeLin.HttpServices.Addresses.Dto;

namespace NormeLin.Application.Addresses.Validators;

public class DataAddressDtoValidator : AbstractValidator<DataAddressDto>
{
    public DataAddressDtoValidator(IValidator<IAddressShared> sharedValidator)
    {
        RuleFor(x => x)
            .SetDataRules(sharedValidator);
        
        RuleFor(x => x.Type)
            .SetEnumRules();
    }
}
