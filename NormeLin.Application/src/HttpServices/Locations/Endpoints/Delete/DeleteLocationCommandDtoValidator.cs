/*
 * Validates a delete-location command through its Id alone.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Locations.Dto;

namespace NormeLin.HttpServices.Locations.Endpoints.Delete;

/// <summary>
/// Валидатор для <see cref="DeleteLocationCommandDto"/>.
/// </summary>
public class DeleteLocationCommandDtoValidator : AbstractValidator<DeleteLocationCommandDto>
{
    public DeleteLocationCommandDtoValidator()
    {
        // Id gets only SetIdRules here, without the SetNotEmptyRule that the location by-id query
        // validator adds.
        RuleFor(c => c.Id)
            .SetIdRules();
    }
}
