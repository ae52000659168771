using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.MaterialCodes.Dto;
using NormeLin.MaterialCodes;

namespace NormeLin.Application.MaterialCodes.Validators;

/// <inheritdoc cref="DataMaterialCodeDto"/>
public class DataMaterialCodeDtoValidator : AbstractValidator<DataMaterialCodeDto>
{
    /// <summary>
    /// Validation to be performed when reading DTO from CSV file
    /// </summary>
    /// <param name="sharedValidator">Shared validator, used to validate DTO for new and existing entities</param>
    public DataMaterialCodeDtoValidator(IValidator<IMaterialCodeShared> sharedValidator)
    {
        // Runs the shared rules first, so the same checks apply to new and existing material codes
        // before the code-specific rule.
        RuleFor(x => x).SetDataRules(sharedValidator);

        // Code is further checked by the enum rules, on top of whatever the shared validator
        // enforces.
        RuleFor(x => x.Code).SetEnumRules();
    }
}
