/*
 * Validates the fields countries share by applying the SetNameRules extension, with 50, to Name.
 */
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Countries;
using FluentValidation;

namespace NormeLin.Services.DataBase.Countries;

public class CountrySharedValidator: AbstractValidator<ICountryShared>
{
    public CountrySharedValidator()
    {
        RuleFor(x => x.Name).SetNameRules(50);
    }
}
