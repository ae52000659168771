/*
 * Applies FluentValidation rules to the shared unit members Code, Name, Symbol and Coefficient
 * through extension helpers, each given its own argument.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Units;

namespace NormeLin.Services.DataBase.Units;

public class UnitSharedValidator : AbstractValidator<IUnitShared>
{
    public UnitSharedValidator()
    {
        RuleFor(x => x.Code).SetNameRules(15);
        RuleFor(x => x.Name).SetTextRules(31);
        RuleFor(x => x.Symbol).SetTextRules(8);
        RuleFor(x => x.Coefficient).SetDoubleRules(true);

    }
}
