/*
 * Validates the Name of any ILocationShared by applying SetNameRules with 90.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Locations;

namespace NormeLin.Services.DataBase.Locations;

public class LocationSharedValidator : AbstractValidator<ILocationShared>
{
    public LocationSharedValidator()
    {
        RuleFor(x => x.Name).SetNameRules(90);
    }
}
