/*
 * Checks the Id of a profile by-id query: the shared not-empty rule runs first, followed by the
 * shared ID rules.
 */
using GarteVia.Core.SqlData.Extensions.Data;

using FluentValidation;

namespace NormeLin.HttpServices.Profiles.Endpoints.GetById;

public class GetProfileByIdQueryDtoValidator : AbstractValidator<GetProfileByIdQueryDto>
{
    public GetProfileByIdQueryDtoValidator()
    {
        RuleFor(x => x.Id)
            .SetNotEmptyRule()
            .SetIdRules();
    }
}
