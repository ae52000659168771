/*
 * Validates a delete-material-code command through its Id alone.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.MaterialCodes.Endpoints.Delete;

/// <summary>
/// Валидатор для <see cref="DeleteMaterialCodeCommandDto"/>.
/// </summary>
public class DeleteMaterialCodeCommandDtoValidator : AbstractValidator<DeleteMaterialCodeCommandDto>
{
    public DeleteMaterialCodeCommandDtoValidator()
    {
        // Unlike the country and location delete validators, this Id also gets SetNotEmptyRule
        // before SetIdRules.
        RuleFor(c => c.Id)
            .SetNotEmptyRule()
            .SetIdRules();
    }
}
