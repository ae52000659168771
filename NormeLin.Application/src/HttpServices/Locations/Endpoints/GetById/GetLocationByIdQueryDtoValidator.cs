/*
 * Validates a get-location-by-id query with two rules chained on Id.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Locations.Endpoints.GetById;

/// <summary>
/// Валидатор для запроса GetLocationByIdQueryDto.
/// </summary>
public class GetLocationByIdQueryDtoValidator : AbstractValidator<GetLocationByIdQueryDto>
{
    public GetLocationByIdQueryDtoValidator()
    {
        // Both rules run under FluentValidation's default cascade, so one bad Id may be reported
        // twice.
        RuleFor(c => c.Id)
            .SetNotEmptyRule()
            .SetIdRules();
    }
}
