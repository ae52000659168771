/*
 * Turns the FluentValidation validator registered for a type into transfer objects. The service
 * provider is asked for IValidator<T> and the validator's descriptor is walked member by member.
 * Each property validator becomes one rule entry holding its name, raw message template and error
 * code, plus the bounds for length and comparison checks.
 */
using FluentValidation;
using FluentValidation.Validators;
using GarteVia.Core.SqlData.Dto.Validation;

namespace GarteVia.Core.SqlData.Services.Validation;

public class ValidationExportService : IValidationExportService
{
    private readonly IServiceProvider service;

    public ValidationExportService(IServiceProvider service)
    {
        if (service is null)
        {
            throw new System.ArgumentNullException(nameof(service));
        }

        this.service = service;
    }

    /// <summary>
    /// Exports the rules of the validator registered for T, property by property; a type with no
    /// registered validator gives an empty rule set.
    /// </summary>
    public RulesDto GetRules<T>()
    {
        var rules = new RulesDto();
        if (service.GetService(typeof(IValidator<T>)) is not IValidator<T> validator)
            return rules;

        foreach (var member in validator.CreateDescriptor().GetMembersWithValidators())
        {
            var propertyRules = new PropertyRulesDto(member.Key);
            foreach (var (propertyValidator, options) in member)
            {
                propertyRules.Rules.Add(new RuleDto
                {
                    Type = propertyValidator.Name,
                    MessageTemplate = options.GetUnformattedErrorMessage(),
                    ErrorCode = options.ErrorCode ?? propertyValidator.Name,
                    AdditionalArgs = propertyValidator switch
                    {
                        ILengthValidator length => new { length.Min, length.Max },
                        IComparisonValidator comparison => new { comparison.ValueToCompare },
                        _ => null
                    }
                });
            }
            rules.PropertyRules.Add(propertyRules);
        }
        return rules;
    }
}
