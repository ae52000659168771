/*
 * Validates a get-vehicle-class-by-id query with a single rule on Id that chains SetNotEmptyRule
 * and then SetIdRules.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.VehicleClasses.Endpoints.GetById;

public class GetVehicleClassByIdQueryDtoValidator : AbstractValidator<GetVehicleClassByIdQueryDto>
{
    public GetVehicleClassByIdQueryDtoValidator()
    {
        RuleFor(r => r.Id).SetNotEmptyRule()
            .SetIdRules();
    }
}
