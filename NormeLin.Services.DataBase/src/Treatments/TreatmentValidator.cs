/*
 * Validates a whole treatment: the injected shared validator is passed to the data rules on the
 * object itself, then enum rules check Scope, ToolingPartType and ToolingStatus.
 */
using FluentValidation;
using NormeLin.Treatments;
using GarteVia.Core.SqlData.Extensions.Data;

using Data = NormeLin;

namespace NormeLin.Services.DataBase.Treatments;

public class TreatmentValidator : AbstractValidator<Data.Treatments.Treatment>
{
    public TreatmentValidator(IValidator<ITreatmentShared> sharedValidator)
    {
        RuleFor(e => e)
            .SetDataRules(sharedValidator);
        
        RuleFor(e => e.Scope)
            .SetEnumRules();
        
        RuleFor(e => e.ToolingPartType)
            .SetEnumRules();
        
        RuleFor(e => e.ToolingStatus)
            .SetEnumRules();
    }
}
