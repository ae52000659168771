/*
 * Validates a get-locations-by-ids query, first the Ids collection as a whole, then each element.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Locations.Endpoints.GetByIds;

/// <summary>
/// Валидатор для запроса GetLocationByIdsQueryDto.
/// </summary>
public class GetLocationByIdsQueryDtoValidator : AbstractValidator<GetLocationByIdsQueryDto>
{
    public GetLocationByIdsQueryDtoValidator()
    {
        // ForEach checks nothing for an empty or null collection, so those cases rest on the first
        // rule alone.
        RuleFor(c => c.Ids)
            .SetNotEmptyRule()
            .ForEach(rule => rule.SetIdRules());
    }
}
