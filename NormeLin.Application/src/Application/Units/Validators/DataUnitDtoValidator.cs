/*
 * Validates DataUnitDto by applying the injected IUnitShared validator to the whole object, then
 * enum rules to Category.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Units.Dto;
using NormeLin.Units;

namespace NormeLin.Application.Units.Validators;

public class DataUnitDtoValidator : AbstractValidator<DataUnitDto>
{
    /// <summary>
    /// Both rule chains run, and FluentValidation collects the failures from each into one result.
    /// </summary>
    public DataUnitDtoValidator(IValidator<IUnitShared> sharedValidator)
    {
        // Validate shared properties
        RuleFor(x => x).SetDataRules(sharedValidator);

        // Validate the UnitCategory property
        RuleFor(x => x.Category).SetEnumRules();
    }
}
