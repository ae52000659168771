/*
 * Validates an update-country command: Id gets the id rules, and Data gets a rule chain ending in
 * a nested validator.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Countries.Dto;

namespace NormeLin.HttpServices.Countries.Endpoints.Update;

/// <summary>
/// Валидатор для <see cref="UpdateCountryCommandDto"/>.
/// </summary>
public class UpdateCountryCommandDtoValidator : AbstractValidator<UpdateCountryCommandDto>
{
    /// <summary>
    /// Takes the same DataCountryDto validator type as the add-country validator, so Data is
    /// checked by the same kind of validator in both commands.
    /// </summary>
    public UpdateCountryCommandDtoValidator(IValidator<DataCountryDto> updateCountryDtoValidator)
    {
        // Правило для id.
        RuleFor(c => c.Id)
            .SetIdRules();
        
        RuleFor(m => m.Data)
            .SetNotEmptyRule()
            .SetValidator(updateCountryDtoValidator);
    }
}
