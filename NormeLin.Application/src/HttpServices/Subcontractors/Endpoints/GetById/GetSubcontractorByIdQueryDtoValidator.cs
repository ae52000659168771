/*
 * Checks the Id of a subcontractor by-id query: the shared not-empty rule runs first, followed by
 * the shared ID rules.
 */
using GarteVia.Core.SqlData.Extensions.Data;

using FluentValidation;

namespace NormeLin.HttpServices.Subcontractors.Endpoints.GetById;

public class GetSubcontractorByIdQueryDtoValidator : AbstractValidator<GetSubcontractorByIdQueryDto>
{
    public GetSubcontractorByIdQueryDtoValidator()
    {
        RuleFor(x => x.Id)
            .SetNotEmptyRule()
            .SetIdRules();
    }
}
