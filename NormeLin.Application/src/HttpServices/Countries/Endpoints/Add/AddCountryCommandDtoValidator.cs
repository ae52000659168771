/*
 * Validates an add-country command by checking its Data with a rule chain and a nested validator.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Countries.Dto;

namespace NormeLin.HttpServices.Countries.Endpoints.Add;

/// <summary>
/// Валидатор для <see cref="AddCountryCommandDto"/>.
/// </summary>
public class AddCountryCommandDtoValidator : AbstractValidator<AddCountryCommandDto>
{
    public AddCountryCommandDtoValidator(IValidator<DataCountryDto> validator)
    {
        // FluentValidation does not run a child validator on a null Data, so only the rule chained
        // before it can reject a missing Data.
        RuleFor(m => m.Data).SetNotEmptyRule().SetValidator(validator);
    }
}
