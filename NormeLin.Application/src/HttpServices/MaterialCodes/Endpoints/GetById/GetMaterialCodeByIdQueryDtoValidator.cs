/*
 * Validates a get-material-code-by-id query with two rules chained on Id.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.MaterialCodes.Endpoints.GetById;

/// <summary>
/// Валидатор для запроса GetMaterialCodeByIdQueryDto.
/// </summary>
public class GetMaterialCodeByIdQueryDtoValidator : AbstractValidator<GetMaterialCodeByIdQueryDto>
{
    public GetMaterialCodeByIdQueryDtoValidator()
    {
        // Under the default cascade both rules run, so one bad Id may yield two errors.
        RuleFor(c => c.Id)
            .SetNotEmptyRule()
            .SetIdRules();
    }
}
