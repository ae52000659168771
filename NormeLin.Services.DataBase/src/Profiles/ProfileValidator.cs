/*
 * Validates a full profile by running the shared-field validator on it and then checking linear
 * weight, section and linear surface with the same double rules used for maximum scrap.
 */
using AutoMapper;
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Profiles;
using Profile = NormeLin.Profiles.Profile;

namespace NormeLin.Services.DataBase.Profiles;

public partial class ProfileValidator : AbstractValidator<Profile>
{
    public ProfileValidator(IValidator<IProfileShared> sharedValidator, IMapper mapper)
    {
        // Targeting the whole profile lets SetDataRules hand it to the injected shared validator,
        // so the name, description and scrap checks also apply here.
        RuleFor(x => x)
            .SetDataRules(sharedValidator);
        
        RuleFor(x => x.LinearWeight)
            .SetDoubleRules();

        RuleFor(x => x.Section)
            .SetDoubleRules();

        RuleFor(x => x.LinearSurface)
            .SetDoubleRules();
    }
}
