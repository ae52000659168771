/*
 * Checks the Id of a profile image query: the shared not-empty rule runs first, followed by the
 * shared ID rules.
 */
using GarteVia.Core.SqlData.Extensions.Data;

using FluentValidation;

namespace NormeLin.HttpServices.Profiles.Endpoints.GetImage;

public class GetProfileImageQueryDtoValidator : AbstractValidator<GetProfileImageQueryDto>
{
    public GetProfileImageQueryDtoValidator()
    {
        RuleFor(x => x.Id)
            .SetNotEmptyRule()
            .SetIdRules();
    }
}
