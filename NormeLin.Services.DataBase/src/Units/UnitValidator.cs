/*
 * Validates a Unit by handing the whole object to the injected IUnitShared validator through
 * SetDataRules, then checking Category with UnitCategory enum rules.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Lib.Enums;
using NormeLin.Units;

namespace NormeLin.Services.DataBase.Units;

public class UnitValidator : AbstractValidator<Unit>
{
    public UnitValidator(IValidator<IUnitShared> sharedValidator)
    {
        RuleFor(x => x).SetDataRules(sharedValidator);

        RuleFor(x => x.Category)
            .SetEnumRules<Unit, UnitCategory>();
    }
}
