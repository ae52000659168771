using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.Treatments;

namespace NormeLin.Application.Treatments.Validators;

/// <summary>
/// Checks scope, part type, status enumerations and every tooling id on top of the shared rules.
/// </summary>
public class DataTreatmentDtoValidator : AbstractValidator<DataTreatmentDto>
{
    public DataTreatmentDtoValidator(IValidator<ITreatmentShared> sharedValidator)
    {
        // Validate shared properties
        RuleFor(x => x).SetDataRules(sharedValidator);

        // Validate the TreatmentScope property
        RuleFor(x => x.Scope).SetEnumRules();

        // Validate the ToolingPartType property
        RuleFor(x => x.ToolingPartType).SetEnumRules();

        // Validate the ToolingStatus property
        RuleFor(x => x.ToolingStatus).SetEnumRules();

        // Validate ToolingIds
        RuleForEach(x => x.ToolingIds).SetIdRules();
    }
}
