/*
 * Validates the shared treatment fields: Name gets the name rule set and Description the text rule
 * set.
 */
using FluentValidation;
using NormeLin.Treatments;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.Services.DataBase.Treatments;

public class TreatmentSharedValidator : AbstractValidator<ITreatmentShared>
{
    public TreatmentSharedValidator()
    {
        RuleFor(e => e.Name)
            .SetNameRules();
        
        RuleFor(e => e.Description)
            .SetTextRules();
    }
}
