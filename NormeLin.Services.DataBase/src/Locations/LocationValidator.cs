/*
 * Validates a whole Location by passing it to SetDataRules together with the injected
 * ILocationShared validator.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Locations;

namespace NormeLin.Services.DataBase.Locations;

public class LocationValidator : AbstractValidator<NormeLin.Locations.Location>
{
    public LocationValidator(IValidator<ILocationShared> sharedValidator)
    {
        RuleFor(x => x).SetDataRules(sharedValidator);
    }
}
