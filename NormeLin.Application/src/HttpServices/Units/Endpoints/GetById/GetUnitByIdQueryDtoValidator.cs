/*
 * Validates a get-unit-by-id query by checking Id with SetNotEmptyRule and then SetIdRules,
 * chained on one rule.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Units.Endpoints.GetById;

public class GetUnitByIdQueryDtoValidator : AbstractValidator<GetUnitByIdQueryDto>
{
    public GetUnitByIdQueryDtoValidator()
    {
        RuleFor(r => r.Id).SetNotEmptyRule()
            .SetIdRules();
    }
}
