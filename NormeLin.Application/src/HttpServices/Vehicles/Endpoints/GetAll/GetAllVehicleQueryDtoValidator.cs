/*
 * Validates a get-all-vehicles query with two independent rules, SetIdRules on CompanyId and
 * SetNullableEnumRules on AdditionalProperties.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Vehicles.Endpoints.GetAll;

public class GetAllVehicleQueryDtoValidator : AbstractValidator<GetAllVehicleQueryDto>
{
    public GetAllVehicleQueryDtoValidator()
    {
        RuleFor(r => r.CompanyId)
            .SetIdRules();
        // The nullable variant of the enum rules applies here because AdditionalProperties is
        // optional in the query.
        RuleFor(r => r.AdditionalProperties)
            .SetNullableEnumRules();
    }
}
