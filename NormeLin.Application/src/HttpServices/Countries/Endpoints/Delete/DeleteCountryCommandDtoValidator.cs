/*
 * Validates a delete-country command through its Id alone.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Countries.Dto;

namespace NormeLin.HttpServices.Countries.Endpoints.Delete;

/// <summary>
/// Валидатор для <see cref="DeleteCountryCommandDto"/>.
/// </summary>
public class DeleteCountryCommandDtoValidator : AbstractValidator<DeleteCountryCommandDto>
{
    public DeleteCountryCommandDtoValidator()
    {
        // Unlike the by-id query validators, Id gets no SetNotEmptyRule here, only SetIdRules.
        RuleFor(c => c.Id)
            .SetIdRules();
    }
}
