/*
 * Checks a template query's ProfileCategory with the shared not-empty rule, then IsInEnum, which
 * rejects any value that is not a defined member of its enum type.
 */
using GarteVia.Core.SqlData.Extensions.Data;

using FluentValidation;

namespace NormeLin.HttpServices.Profiles.Endpoints.GetTemplate;

public class GetProfileTemplateQueryDtoValidator : AbstractValidator<GetProfileTemplateQueryDto>
{
    public GetProfileTemplateQueryDtoValidator()
    {
        RuleFor(x => x.ProfileCategory)
            .SetNotEmptyRule()
            .IsInEnum();
    }
}
