/*
 * Validates a get-country-by-id query with two rules chained on Id.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Countries.Endpoints.GetById;

/// <summary>
/// Валидатор для запроса GetCountryByIdQueryDto.
/// </summary>
public class GetCountryByIdQueryDtoValidator : AbstractValidator<GetCountryByIdQueryDto>
{
    public GetCountryByIdQueryDtoValidator()
    {
        // Under FluentValidation's default cascade both rules run, so one bad Id may yield two
        // errors.
        RuleFor(c => c.Id)
            .SetNotEmptyRule()
            .SetIdRules();
    }
}
