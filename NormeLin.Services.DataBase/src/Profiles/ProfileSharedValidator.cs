/*
 * Validates the fields a profile shares through IProfileShared: its name, an optional description
 * and its maximum scrap, using the shared rule extensions with the length limits shown.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Profiles;
using NormeLin.Lib;

namespace NormeLin.Services.DataBase.Profiles;

public partial class ProfileSharedValidator : AbstractValidator<IProfileShared>
{
    public ProfileSharedValidator()
    {
        // The lengths are those of the profile table's columns (ProfileConfiguration).
        RuleFor(x => x.Name)
            .SetNameRules(31);
            
        // Description goes through the nullable text rules, so a missing description is allowed
        // where Name is not.
        RuleFor(x => x.Description)
            .SetNullableTextRules(30);

        RuleFor(x => x.MaximumScrap)
            .SetDoubleRules();
    }
}
