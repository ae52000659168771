using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Lib.Shared;
using NormeLin.Profiles;
using NormeLin.Profiles.Lib;
using NormeLin.QualityGroups;
using NormeLin.Lib;

namespace NormeLin.Services.DataBase.Profiles;

public partial class ProfileSharedValidator : AbstractValidator<IProfileShared>
{
    /// <summary>
    /// Rules common to IProfileShared, reused by ProfileValidator through SetDataRules.
    /// </summary>
    public ProfileSharedValidator()
    {
        RuleFor(x => x.Name)
            .SetNameRules();
            
        RuleFor(x => x.Description)
            .SetNullableTextRules();

        // MaximumScrap uses the same double rules as the physical measures.
        RuleFor(x => x.MaximumScrap)
            .SetDoubleRules();
    }
}
