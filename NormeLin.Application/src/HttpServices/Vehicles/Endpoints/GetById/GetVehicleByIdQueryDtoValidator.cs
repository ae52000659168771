/*
 * Validates a get-vehicle-by-id query with one rule on Id chaining SetNotEmptyRule before
 * SetIdRules.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Vehicles.Endpoints.GetById;

public class GetVehicleByIdQueryDtoValidator : AbstractValidator<GetVehicleByIdQueryDto>
{
    public GetVehicleByIdQueryDtoValidator()
    {
        RuleFor(r => r.Id).SetNotEmptyRule()
            .SetIdRules();
    }
}
