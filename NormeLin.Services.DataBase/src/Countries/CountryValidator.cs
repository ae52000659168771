/*
 * Validates a whole Country by passing it, through the SetDataRules extension, to the injected
 * validator for shared country fields.
 */
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Countries;
using FluentValidation;

namespace NormeLin.Services.DataBase.Countries;

public class CountryValidator: AbstractValidator<Country>
{
    public CountryValidator(IValidator<ICountryShared> sharedValidator)
    {
        RuleFor(x => x).SetDataRules<Country, ICountryShared>(sharedValidator);
    }
}
