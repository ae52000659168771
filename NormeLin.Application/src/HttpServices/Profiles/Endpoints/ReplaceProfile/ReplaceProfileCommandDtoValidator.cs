/*
 * Checks a replace-profile command: Id and NewId each get the shared not-empty and ID rules, and a
 * whole-object rule requires the two to differ.
 */
using GarteVia.Core.SqlData.Extensions.Data;

using FluentValidation;

namespace NormeLin.HttpServices.Profiles.Endpoints.ReplaceProfile;

public class ReplaceProfileCommandDtoValidator : AbstractValidator<ReplaceProfileCommandDto>
{
    public ReplaceProfileCommandDtoValidator()
    {
        RuleFor(x => x.Id)
            .SetNotEmptyRule()
            .SetIdRules();

        RuleFor(x => x.NewId)
            .SetNotEmptyRule()
            .SetIdRules();

        // Compares with != across the whole DTO, so Id 7 with NewId 7 fails, and the failure is
        // reported against the object rather than either property.
        RuleFor(x => x)
            .Must(x => x.Id != x.NewId)
            .WithMessage("Please choose a different profile");
    }
}
