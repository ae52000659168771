/*
 * Registers validators found by reflection and offers FluentValidation rule-builder extensions.
 * AddDataValidators scans one assembly for instantiable types implementing IUpdateIdData and
 * registers a closed UpdateIdDtoValidator for each, plus two fixed scoped services. The Set*Rules
 * methods are chained in validator definitions, each attaching an error code and message from
 * DataValidationConstants to the rule it adds. SetNameRules, SetDataRules and SetTextRules are
 * built from the single-rule methods.
 */
using FluentValidation;
using FluentValidation.Validators;
using Microsoft.AspNetCore.Mvc.ModelBinding.Validation;
using Microsoft.Extensions.DependencyInjection;
using GarteVia.Core.SqlData.Dto.Validation;
using GarteVia.Core.SqlData.Endpoints.UpdateByIds;
using GarteVia.Core.SqlData.Services.Template;
using GarteVia.Core.SqlData.Services.Validation;
using GarteVia.Core.SqlData.Validators;
using System.Reflection;

namespace GarteVia.Core.SqlData.Extensions.Data;

public static partial class ValidatorExtensions
{
    public static IServiceCollection AddDataValidators(this IServiceCollection services, Assembly assembly)
    {
        if (services == null)
            throw new ArgumentNullException(nameof(services));
        if (assembly == null)
            throw new ArgumentNullException(nameof(assembly));

        var interfaceType = typeof(IUpdateIdData);
        // Interfaces are abstract, so the single check for !IsAbstract keeps only classes and
        // structs that can be instantiated.
        var dataDtoTypes = assembly.GetTypes().Where(t => !t.IsAbstract && t.IsInterface == false && interfaceType.IsAssignableFrom(t));
        foreach (var type in dataDtoTypes)
        {
            // MakeGenericType closes both open generics over the found type, so a type X gets
            // IUpdateIdDtoValidator<X> mapped to UpdateIdDtoValidator<X>.
            var validatorInterfaceType= typeof(IUpdateIdDtoValidator<>).MakeGenericType(type);
            var validatorType = typeof(UpdateIdDtoValidator<>).MakeGenericType(type);
            // AddScoped appends rather than replaces, so calling this twice adds duplicate
            // registrations and the last one wins when a single instance is resolved.
            services.AddScoped(validatorInterfaceType, validatorType);
        }
        services.AddScoped<IValidationExportService, ValidationExportService>();        
        services.AddScoped<ITemplateService, TemplateService>();

        return services;
    }

    /// <summary>
    /// NotEmpty fails on null, on empty or whitespace strings, on empty collections and on the
    /// type's default value, such as 0 for int.
    /// </summary>
    public static IRuleBuilderOptions<T, U> SetNotEmptyRule<T, U>(this IRuleBuilder<T, U> ruleBuilder)
        => ruleBuilder.NotEmpty().WithErrorCode(DataValidationConstants.EmptyPropertyValueErrorCode)
        .WithMessage(DataValidationConstants.EmptyPropertyValueErrorDescription);

    public static IRuleBuilderOptions<T, int> SetIdRules<T>(this IRuleBuilder<T, int> ruleBuilder)
        => ruleBuilder.SetValidator(new IdValidator<T>()).WithErrorCode(DataValidationConstants.InvalidIdErrorCode)
        .WithMessage(DataValidationConstants.InvalidIdErrorDescription);

    public static IRuleBuilderOptions<T, int?> SetIdRules<T>(this IRuleBuilder<T, int?> ruleBuilder)
        => ruleBuilder.SetValidator(new IdValidator<T>()).WithErrorCode(DataValidationConstants.InvalidIdErrorCode)
        .WithMessage(DataValidationConstants.InvalidIdErrorDescription).When(x=>x is not null);

    /// <summary>
    /// GreaterThan(0.0) applies only when allowNegativeValue is false, and then 0.0 fails as well
    /// as negatives while 0.5 passes; with the default true, no check runs.
    /// </summary>
    public static IRuleBuilderOptions<T, double> SetDoubleRules<T>(this IRuleBuilder<T, double> ruleBuilder, bool allowNegativeValue=true)
        => ruleBuilder.GreaterThan(0.0).WithErrorCode(DataValidationConstants.InvalidDoubleErrorCode)
        .WithMessage(DataValidationConstants.InvalidDoubleErrorDescription).When(x=>allowNegativeValue==false);

    public static IRuleBuilderOptions<T, double?> SetNullableDoubleRules<T>(this IRuleBuilder<T, double?> ruleBuilder, bool allowNegativeValue=true)
        => ruleBuilder.GreaterThan(0.0).WithErrorCode(DataValidationConstants.InvalidDoubleErrorCode)
        .WithMessage(DataValidationConstants.InvalidDoubleErrorDescription).When(x=>(x is not null && allowNegativeValue==false));

    public static IRuleBuilderOptions<T, TEnum> SetEnumRules<T, TEnum>(this IRuleBuilder<T, TEnum> ruleBuilder) where TEnum:Enum
        => ruleBuilder.IsInEnum().WithErrorCode(DataValidationConstants.InvalidEnumErrorCode)
        .WithMessage(DataValidationConstants.InvalidEnumErrorDescription);

    /// <summary>
    /// IsInEnum treats null as valid, so only a non-null value outside the defined members fails.
    /// </summary>
    public static IRuleBuilderOptions<T, TEnum?> SetNullableEnumRules<T, TEnum>(this IRuleBuilder<T, TEnum?> ruleBuilder) where TEnum : struct, Enum
        => ruleBuilder.IsInEnum().WithErrorCode(DataValidationConstants.InvalidEnumErrorCode)
        .WithMessage(DataValidationConstants.InvalidEnumErrorDescription);

    /// <summary>
    /// Chains not-empty, upper-case and max-length checks; with the default cascade all three run,
    /// so one value can report several errors.
    /// </summary>
    public static IRuleBuilderOptions<T, string> SetNameRules<T>(this IRuleBuilder<T, string> ruleBuilder, int maxLength)
        => SetMaxLengthTextRule(SetUpperCaseRule(ruleBuilder.SetNotEmptyRule()), maxLength);

    /// <summary>
    /// The nested validator runs after the not-empty check, so the nested rules add their own
    /// errors on top of it.
    /// </summary>
    public static IRuleBuilderOptions<T, TProperty> SetDataRules<T, TProperty>(this IRuleBuilder<T, TProperty> ruleBuilder,
        IValidator<TProperty> dataValidator)
        => ruleBuilder.SetNotEmptyRule().SetValidator(dataValidator);

    /// <summary>
    /// Only the length is checked here, so an empty string passes.
    /// </summary>
    public static IRuleBuilderOptions<T, string> SetTextRules<T>(this IRuleBuilder<T, string> ruleBuilder, int maxLength)
        => SetMaxLengthTextRule(ruleBuilder, maxLength);

    public static IRuleBuilderOptions<T, string?> SetNullableTextRules<T>(this IRuleBuilder<T, string?> ruleBuilder, int maxLength)
        => SetMaxLengthTextRule<T>(ruleBuilder, maxLength).When(x=>x is not null);

    public static IRuleBuilderOptions<T, string> SetUpperCaseRule<T>(this IRuleBuilder<T, string> ruleBuilder)
        => ruleBuilder.SetValidator(new UpperCaseValidator<T>()).WithErrorCode(DataValidationConstants.InvalidUpperCaseErrorCode)
        .WithMessage(DataValidationConstants.InvalidUpperCaseErrorDescription);

    /// <summary>
    /// MaximumLength counts string.Length and passes null: with maxLength 10, ten characters pass
    /// and eleven fail.
    /// </summary>
    public static IRuleBuilderOptions<T, string> SetMaxLengthTextRule<T>(this IRuleBuilder<T, string> ruleBuilder, int maxLength)
        => ruleBuilder.MaximumLength(maxLength).WithErrorCode(DataValidationConstants.InvalidTextLengthErrorCode)
        .WithMessage(DataValidationConstants.InvalidTextLengthErrorDescription);
}
